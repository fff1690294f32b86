/*
 * Reads and writes LATEST_COU rows by pairing COU_ID with ECTD_NUMBER. Every public method
 * rebuilds the inherited _conditionList from its arguments or from a model row, then calls a
 * parameterless base method that works from that list together with the TableName and DefineList
 * set in the constructor. DOCUMENT_ID and APPLICATION_ID are stored as ordinary columns here; only
 * COU_ID and ECTD_NUMBER carry the true flag that Select and Delete rely on. Since the list is a
 * shared field, one instance must not run two of these calls at once.
 */
using System.Security.Cryptography;
using System.Data;

using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using System;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// LATEST_COU table access object
    /// </summary>
    public class LatestCouDAO : NormalDAOBase<MLatestCou>
    {
        #region Table schema
        #region Define table column, field, parameter
        //field, column define
        private const string TABLE = "LATEST_COU";
        
        /// <summary>
        /// The strings equal the column names in DefineParamList. DBCondition receives them as
        /// given, so a mismatch between the two sets would send an unknown column name.
        /// </summary>
        public const string COU_ID = "COU_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string DOCUMENT_ID = "DOCUMENT_ID";
        public const string CODE = "CODE";
        public const string CODE_SYSTEM = "CODE_SYSTEM";
        public const string STATUS_CODE = "STATUS_CODE";
        public const string ORIGINAL_TEXT = "ORIGINAL_TEXT";
        public const string APPLICATION_ID = "APPLICATION_ID";
        public const string CONTEXT_GROUP_ID = "CONTEXT_GROUP_ID";
        public const string LATEST_SEQUENCE_NUMBER = "LATEST_SEQUENCE_NUMBER";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";
        //define parameter name(table or view column name)
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine[] {
                new DBDefine("CREATE_DATE", DbType.DateTime2, false), //can not insert or update ( set date from sql)
                new DBDefine("UPDATE_DATE", DbType.DateTime2, false), //can not insert or update ( set date from sql)
                new DBDefine("COU_ID", DbType.String, true),
                new DBDefine("ECTD_NUMBER", DbType.String, true),
                new DBDefine("DOCUMENT_ID", DbType.String, false),
                new DBDefine("CODE", DbType.String, false),
                new DBDefine("CODE_SYSTEM", DbType.String, false),
                new DBDefine("STATUS_CODE", DbType.String, false),
                new DBDefine("ORIGINAL_TEXT", DbType.String, false),
                new DBDefine("APPLICATION_ID", DbType.String, false),
                new DBDefine("CONTEXT_GROUP_ID", DbType.Decimal, false),
                new DBDefine("LATEST_SEQUENCE_NUMBER", DbType.Decimal,  false),
                new DBDefine("CREATE_USER_ID", DbType.String, false),
                new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
                new DBDefine("UPDATE_USER_ID", DbType.String, false),
                new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
                new DBDefine("ROW_VERSION", DbType.Binary, false)
            }
        );
        #endregion
        #endregion

        public LatestCouDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Both inherited properties must be in place before Select, Update, Insert, Delete or
            // InsertOrUpdate reach the base, because those base calls take no arguments.
            this.TableName = TABLE;
            this.DefineList = DefineParamList;
        }

        /// <summary>
        /// [Model use] get latest context of use（select by primary key）
        /// </summary>
        /// <returns>single row or null</returns>
        public MLatestCou Select(string couId, string ectdNumber)
        {
            //search condition
            _conditionList = new DBConditionList();
            // Builds equality conditions on the two key columns. For example, Select("C9", "0002")
            // sends COU_ID = "C9" and ECTD_NUMBER = "0002" to selectBase.
            _conditionList.Add(new DBCondition(COU_ID, couId)); // equal compare
            _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber)); // equal compare

            //execute (select to C# default type)
            DataTable table = selectBase();

            // Stays null for an empty result. Callers must check for null before reading fields.
            MLatestCou ret = null;
            if (table.Rows.Count > 0)
            {
                // Only the first row is converted, even if more rows match. ConvDataRow produces
                // the MLatestCou from it.
                ret = ConvDataRow<MLatestCou>(table.Rows[0]);
            }
            return ret;
        }
        

        /// <summary>
        /// Execute update by whole columns.
        /// </summary>
        /// <param name="row">row data</param>
        public int Update(MLatestCou row)
        {
            // Resetting the field removes conditions from any earlier call on this instance;
            // otherwise they would be sent along with this update.
            _conditionList = new DBConditionList();

            // Fifteen writable columns follow in DefineParamList order, starting with the two key
            // columns. The SQL-set CREATE_DATE and UPDATE_DATE are not included.
            _conditionList.Add(new DBCondition(COU_ID, row.CouId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            _conditionList.Add(new DBCondition(ORIGINAL_TEXT, row.OriginalText));
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            // CONTEXT_GROUP_ID and LATEST_SEQUENCE_NUMBER are the only two Decimal columns in this
            // table. Their model values go through unchanged.
            _conditionList.Add(new DBCondition(CONTEXT_GROUP_ID, row.ContextGroupId));
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // The returned int is whatever UpdateBase gives back. This method does no check of its
            // own.
            return base.UpdateBase();
        }


        /// <summary>
        /// Execute insert by whole columns.
        /// </summary>
        /// <param name="row">row data</param>
        public int Insert(MLatestCou row)
        {
            // Insert builds the same fifteen conditions as Update and InsertOrUpdate. A new column
            // has to be added in all three methods and in DefineParamList.
            _conditionList = new DBConditionList();

            _conditionList.Add(new DBCondition(COU_ID, row.CouId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            _conditionList.Add(new DBCondition(ORIGINAL_TEXT, row.OriginalText));
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(CONTEXT_GROUP_ID, row.ContextGroupId));
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // The int returned is passed through from InsertBase as is.
            return base.InsertBase();
        }

        /// <summary>
        /// Execute delete
        /// </summary>
        public int Delete(MLatestCou row)
        {
            // Only COU_ID and ECTD_NUMBER come from row; its other fields are ignored by Delete.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(COU_ID, row.CouId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));

            return base.DeleteBase();
        }


        /// <summary>
        /// Execute insert or update
        /// </summary>
        public int InsertOrUpdate(MLatestCou row)
        {
            // The list matches Update and Insert column for column. InsertOrUpdateBase gets no
            // other input from this class, so it alone decides whether the row is inserted or
            // updated.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(COU_ID, row.CouId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            _conditionList.Add(new DBCondition(ORIGINAL_TEXT, row.OriginalText));
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(CONTEXT_GROUP_ID, row.ContextGroupId));
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // Returns the base result unchanged.
            return base.InsertOrUpdateBase();
        }
    }
}
