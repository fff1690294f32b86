/*
 * Reads and writes rows of the TEMP_COU table as MTempCou objects through NormalDAOBase. Each
 * public method fills a new DBConditionList with column name and value pairs, assigns it to the
 * inherited _conditionList field, and then calls the matching base routine, which takes no
 * arguments and reads only that field. The assignment must therefore come before the base call,
 * and every call replaces the previous conditions. The row key is ECTD_NUMBER, SEQUENCE_NUMBER and
 * COU_ID. APPLICATION_ID and DOCUMENT_ID are stored as plain data columns beside code, text,
 * grouping, priority and status values.
 */
using System;
using System.Data;


using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;


namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// The generic argument ties the base class to MTempCou, the type Select passes to ConvDataRow.
    /// </summary>
    public class TempCouDAO : NormalDAOBase<MTempCou>
    {
        private const string TABLE = "TEMP_COU";
 
        public const string ECTD_NUMBER = "ECTD_NUMBER";
 
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
 
        /// <summary>
        /// Third part of the row key; Select and Delete filter on ECTD_NUMBER, SEQUENCE_NUMBER and
        /// this column only.
        /// </summary>
        public const string COU_ID = "COU_ID";
 
        /// <summary>
        /// Not part of the key here; it and DOCUMENT_ID are sent only by the write methods and are
        /// never used as lookup filters.
        /// </summary>
        public const string APPLICATION_ID = "APPLICATION_ID";
 
        public const string DOCUMENT_ID = "DOCUMENT_ID";
 
        public const string CODE = "CODE";
 
        public const string CODE_SYSTEM = "CODE_SYSTEM";
 
        public const string ORIGINAL_TEXT = "ORIGINAL_TEXT";
 
        /// <summary>
        /// Typed Decimal in the define list, like PRIORITY_NUMBER, so both are sent as numbers
        /// while the other data columns are strings.
        /// </summary>
        public const string CONTEXT_GROUP_ID = "CONTEXT_GROUP_ID";
 
        public const string PRIORITY_NUMBER = "PRIORITY_NUMBER";
 
        public const string UPDATE_MODE = "UPDATE_MODE";
 
        public const string STATUS_CODE = "STATUS_CODE";
 
        public const string CREATE_USER_ID = "CREATE_USER_ID";
 
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
 
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
 
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
 
        public const string ROW_VERSION = "ROW_VERSION";
 


        /// <summary>
        /// Column definitions shared by all instances, nineteen entries in all. The true flag
        /// appears on exactly the three key columns. CREATE_DATE and UPDATE_DATE are defined, but
        /// no method here adds a condition for them, so the write methods send seventeen
        /// conditions.
        /// </summary>
        static readonly DBDefineList DefineParamList = new DBDefineList
        (
 
			 new DBDefine("CREATE_DATE" ,DbType.DateTime2, false)
 
			,new DBDefine("UPDATE_DATE" ,DbType.DateTime2, false)
 
			,new DBDefine("ECTD_NUMBER" ,DbType.String, true)
 
			,new DBDefine("SEQUENCE_NUMBER" ,DbType.Decimal, true)
 
			,new DBDefine("COU_ID" ,DbType.String, true)
 
			,new DBDefine("APPLICATION_ID" ,DbType.String, false)
 
			,new DBDefine("DOCUMENT_ID" ,DbType.String, false)
 
			,new DBDefine("CODE" ,DbType.String, false)
 
			,new DBDefine("CODE_SYSTEM" ,DbType.String, false)
 
			,new DBDefine("ORIGINAL_TEXT" ,DbType.String, false)
 
			,new DBDefine("CONTEXT_GROUP_ID" ,DbType.Decimal, false)
 
			,new DBDefine("PRIORITY_NUMBER" ,DbType.Decimal, false)
 
			,new DBDefine("UPDATE_MODE" ,DbType.String, false)
 
			,new DBDefine("STATUS_CODE" ,DbType.String, false)
 
			,new DBDefine("CREATE_USER_ID" ,DbType.String, false)
 
			,new DBDefine("CREATE_FUNCTION_ID" ,DbType.String, false)
 
			,new DBDefine("UPDATE_USER_ID" ,DbType.String, false)
 
			,new DBDefine("UPDATE_FUNCTION_ID" ,DbType.String, false)
 
			,new DBDefine("ROW_VERSION" ,DbType.Binary, false)
 
        );

        //Constructor
        public TempCouDAO(DBAccess dbAccess)
            : base(dbAccess)
        {
            // Table name and column list have to be in place before any base routine runs, because
            // those routines are called without arguments.
            base.TableName = TABLE;
            this.DefineList = DefineParamList;
        }
        /// <summary>
        /// Returns the row matching all three key values as an MTempCou, or null when no row
        /// matches.
        /// </summary>
        public MTempCou Select(string ectdNumber, Decimal? sequenceNumber, string couId)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            conditionList.Add(new DBCondition(COU_ID, couId));

            // selectBase takes its filter only from this field, so this assignment has to happen
            // before the call.
            _conditionList = conditionList;

            DataTable dt = this.selectBase();

            MTempCou returnClass = null;

            // With several matches, only the first row is converted. With none, for example a key
            // whose COU_ID is absent, dt.Rows.Count is 0 and the method returns null.
            if (dt.Rows.Count > 0)
            {
                returnClass = ConvDataRow<MTempCou>(dt.Rows[0]);
            }
            return returnClass;
        }
        /// <summary>
        /// Sends three key columns plus fourteen data columns, seventeen conditions in all, ending
        /// with the Binary ROW_VERSION, and returns UpdateBase's int unchanged.
        /// </summary>
        public int Update(MTempCou row)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(COU_ID, row.CouId));
            // Data column names from here on come from constants on MTempCou rather than on this
            // DAO.
            conditionList.Add(new DBCondition(MTempCou.APPLICATION_ID, row.ApplicationId));
            conditionList.Add(new DBCondition(MTempCou.DOCUMENT_ID, row.DocumentId));
            conditionList.Add(new DBCondition(MTempCou.CODE, row.Code));
            conditionList.Add(new DBCondition(MTempCou.CODE_SYSTEM, row.CodeSystem));
            conditionList.Add(new DBCondition(MTempCou.ORIGINAL_TEXT, row.OriginalText));
            // ContextGroupId and PriorityNumber go to columns the define list types as Decimal.
            conditionList.Add(new DBCondition(MTempCou.CONTEXT_GROUP_ID, row.ContextGroupId));
            conditionList.Add(new DBCondition(MTempCou.PRIORITY_NUMBER, row.PriorityNumber));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_MODE, row.UpdateMode));
            conditionList.Add(new DBCondition(MTempCou.STATUS_CODE, row.StatusCode));
            conditionList.Add(new DBCondition(MTempCou.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempCou.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempCou.ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;

            return this.UpdateBase();
        }
        /// <summary>
        /// Builds the same seventeen conditions as Update, in the same order, and passes them to
        /// InsertBase.
        /// </summary>
        public int Insert(MTempCou row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(COU_ID, row.CouId));
            conditionList.Add(new DBCondition(MTempCou.APPLICATION_ID, row.ApplicationId));
            conditionList.Add(new DBCondition(MTempCou.DOCUMENT_ID, row.DocumentId));
            conditionList.Add(new DBCondition(MTempCou.CODE, row.Code));
            conditionList.Add(new DBCondition(MTempCou.CODE_SYSTEM, row.CodeSystem));
            conditionList.Add(new DBCondition(MTempCou.ORIGINAL_TEXT, row.OriginalText));
            conditionList.Add(new DBCondition(MTempCou.CONTEXT_GROUP_ID, row.ContextGroupId));
            conditionList.Add(new DBCondition(MTempCou.PRIORITY_NUMBER, row.PriorityNumber));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_MODE, row.UpdateMode));
            conditionList.Add(new DBCondition(MTempCou.STATUS_CODE, row.StatusCode));
            conditionList.Add(new DBCondition(MTempCou.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempCou.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempCou.ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;


            return this.InsertBase();
        }
        /// <summary>
        /// Only the key columns are sent, so the data values on row, including ROW_VERSION, are not
        /// passed to DeleteBase.
        /// </summary>
        public int Delete(MTempCou row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(COU_ID, row.CouId));
            _conditionList = conditionList;

            return this.DeleteBase();
        }
        /// <summary>
        /// Uses the same seventeen conditions as Insert and Update. Whether a row is inserted or
        /// updated is decided entirely by InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(MTempCou row)
        {

            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(COU_ID, row.CouId));
            conditionList.Add(new DBCondition(MTempCou.APPLICATION_ID, row.ApplicationId));
            conditionList.Add(new DBCondition(MTempCou.DOCUMENT_ID, row.DocumentId));
            conditionList.Add(new DBCondition(MTempCou.CODE, row.Code));
            conditionList.Add(new DBCondition(MTempCou.CODE_SYSTEM, row.CodeSystem));
            conditionList.Add(new DBCondition(MTempCou.ORIGINAL_TEXT, row.OriginalText));
            conditionList.Add(new DBCondition(MTempCou.CONTEXT_GROUP_ID, row.ContextGroupId));
            conditionList.Add(new DBCondition(MTempCou.PRIORITY_NUMBER, row.PriorityNumber));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_MODE, row.UpdateMode));
            conditionList.Add(new DBCondition(MTempCou.STATUS_CODE, row.StatusCode));
            conditionList.Add(new DBCondition(MTempCou.CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(MTempCou.CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(MTempCou.UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(MTempCou.ROW_VERSION, row.RowVersion));
            // The assignment has to come before InsertOrUpdateBase, which reads these conditions
            // from the shared field.
            _conditionList = conditionList;

            return InsertOrUpdateBase();
        }

	}
}
