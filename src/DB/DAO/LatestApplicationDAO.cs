/*
 * Reads and writes LATEST_APPLICATION rows by pairing APPLICATION_ID with ECTD_NUMBER. Each public
 * method fills the inherited _conditionList and then calls a base method that takes no arguments:
 * selectBase, UpdateBase, InsertBase, DeleteBase or InsertOrUpdateBase. The constructor sets
 * TableName and DefineList first. DefineList pairs each column name with its DbType and a flag,
 * and the flag is true only on the two columns that Select and Delete match on. Each method
 * replaces _conditionList before its base call, so calls on one instance must not overlap.
 * CREATE_DATE and UPDATE_DATE are defined but never added to a condition list.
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
    /// LATEST_APPLICATION table access object
    /// </summary>
    public class LatestApplicationDAO : NormalDAOBase<MLatestApplication>
    {
        #region Table schema
        #region Define table column, field, parameter
        //field, column define
        private const string TABLE = "LATEST_APPLICATION";

        /// <summary>
        /// Each value equals its own constant name and the matching DBDefine column name. The
        /// methods below pass these strings to DBCondition, so renaming a column means changing
        /// both places.
        /// </summary>
        public const string APPLICATION_ID = "APPLICATION_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string CODE = "CODE";
        public const string CODE_SYSTEM = "CODE_SYSTEM";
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
                new DBDefine("APPLICATION_ID", DbType.String, true),
                new DBDefine("ECTD_NUMBER", DbType.String, true),
                new DBDefine("CODE", DbType.String, false),
                new DBDefine("CODE_SYSTEM", DbType.String, false),
                new DBDefine("LATEST_SEQUENCE_NUMBER", DbType.Decimal, false),
                new DBDefine("CREATE_USER_ID", DbType.String, false),
                new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
                new DBDefine("UPDATE_USER_ID", DbType.String, false),
                new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
                new DBDefine("ROW_VERSION", DbType.Binary, false)
            }
        );
        #endregion
        #endregion

        public LatestApplicationDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // The base calls take no table or column arguments, so TableName and DefineList must
            // be set here before any of them runs.
            this.TableName = TABLE;
            this.DefineList = DefineParamList;
        }

        /// <summary>
        /// [Model use] get latest application（select by primary key）
        /// </summary>
        /// <returns>single row or null</returns>
        public MLatestApplication Select(string applicationId, string ectdNumber)
        {
            //search condition
            _conditionList = new DBConditionList();
            // Both flagged columns are matched. For example, Select("A1", "0001") builds
            // APPLICATION_ID = "A1" and ECTD_NUMBER = "0001" before selectBase runs.
            _conditionList.Add(new DBCondition(APPLICATION_ID, applicationId)); // equal compare
            _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber)); // equal compare

            //execute (select to C# default type)
            DataTable table = selectBase();

            // ret stays null when the table has no rows. If more than one row comes back, only the
            // first is converted and the rest are ignored.
            MLatestApplication ret = null;
            if (table.Rows.Count > 0)
            {
                // ConvDataRow builds the MLatestApplication from the DataRow. This is the same
                // model type the class passes to NormalDAOBase.
                ret = ConvDataRow<MLatestApplication>(table.Rows[0]);
            }
            return ret;
        }


        /// <summary>
        /// Execute update by whole columns.
        /// </summary>
        /// <param name="row">row data</param>
        public int Update(MLatestApplication row)
        {
            // A new list discards conditions left by an earlier call on this instance. Without it,
            // the keys from a previous Select would still be in the list when UpdateBase runs.
            _conditionList = new DBConditionList();

            // All ten writable columns are added in DefineParamList order, key columns first.
            // CREATE_DATE and UPDATE_DATE are skipped because their definitions say SQL sets them.
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // Returns whatever count UpdateBase reports. Nothing here checks that count.
            return base.UpdateBase();
        }


        /// <summary>
        /// Execute insert by whole columns.
        /// </summary>
        /// <param name="row">row data</param>
        public int Insert(MLatestApplication row)
        {
            // Insert builds the same ten-column list as Update. A column added to the table must
            // therefore be added to Update, Insert and InsertOrUpdate alike.
            _conditionList = new DBConditionList();

            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return base.InsertBase();
        }
        
        /// <summary>
        /// Execute delete
        /// </summary>
        public int Delete(MLatestApplication row)
        {
            // Only the two key columns go into the list, so the other fields of row are not read
            // here.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));

            return base.DeleteBase();
        }


        /// <summary>
        /// Execute insert or update
        /// </summary>
        public int InsertOrUpdate(MLatestApplication row)
        {
            // InsertOrUpdate uses the same ten-column list as Update and Insert. This class passes
            // InsertOrUpdateBase nothing else, so the choice between inserting and updating is
            // made in the base.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return base.InsertOrUpdateBase();
        }
    }
}
