/*
 * Maps the FUNCTION_GROUP_PERMISSION table to the MFunctionGroupPermission model through the
 * NormalDAOBase machinery. The class itself supplies only the table name, the column definitions
 * and one condition list per operation. Every public method builds a fresh DBConditionList from
 * its input, stores it in the inherited _conditionList field, and then calls the matching base
 * routine (selectBase, UpdateBase, InsertBase, DeleteBase or InsertOrUpdateBase), none of which
 * takes arguments. Because _conditionList is instance state, the assignment must come right before
 * the base call, and each call replaces the list left by the one before.
 */
using System;
using System.Data;
using System.Data.Common;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// The three columns in DefineParamList built without the trailing false flag are FUNCTION_ID,
    /// GROUP_ID and EFFECTUATION_DATE, and these are exactly the conditions that Select and Delete
    /// send. CREATE_DATE and UPDATE_DATE are defined as columns but have no name constant here and
    /// are never added to a condition list.
    /// </summary>
    public class FunctionGroupPermissionDAO : NormalDAOBase<MFunctionGroupPermission>
    {
        // テーブル名
        private const string TABLE = "FUNCTION_GROUP_PERMISSION";

        // フィールド名定義

        public const string FUNCTION_ID = "FUNCTION_ID";
        /// <summary>
        /// Each constant's string matches a column name in DefineParamList, so the constants and
        /// the definition list have to change together.
        /// </summary>
        public const string GROUP_ID = "GROUP_ID";
        public const string EFFECTUATION_DATE = "EFFECTUATION_DATE";
        public const string LAPSE_DATE = "LAPSE_DATE";
        public const string REMARKS = "REMARKS";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>
        /// ROW_VERSION is defined as DbType.Binary. Update, Insert and InsertOrUpdate pass it from
        /// the model, but Delete does not send it.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// カラムリスト
        /// </summary>
        private static readonly DBDefineList DefineParamList =
            new DBDefineList(new DBDefine[]
                        {
                            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                            new DBDefine("FUNCTION_ID", DbType.String),
                            new DBDefine("GROUP_ID", DbType.Decimal),
                            new DBDefine("EFFECTUATION_DATE", DbType.DateTime2),
                            new DBDefine("LAPSE_DATE", DbType.DateTime2, false),
                            new DBDefine("REMARKS", DbType.String, false),
                            new DBDefine("CREATE_USER_ID", DbType.String, false),
                            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
                            new DBDefine("UPDATE_USER_ID", DbType.String, false),
                            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
                            new DBDefine("ROW_VERSION", DbType.Binary, false),
                        });

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DBAccess"></param>
        public FunctionGroupPermissionDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // The base routines use TableName and DefineList, and both are set here before any
            // public method can run. DefineList points at the one static array shared by every
            // instance.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #region Select ***

        /// <summary>
        /// シングル検索
        /// </summary>
        /// <param name="FunctionId"></param>
        /// <param name="GroupId"></param>
        /// <param name="EffectuationDate"></param>
        /// <returns></returns>
        public MFunctionGroupPermission Select(string functionId, decimal? groupId, DateTime? effectuationDate)
        {
            // キーをセット
            DBConditionList dbConditionList = new DBConditionList();
            // groupId and effectuationDate are nullable and are added even when null; how a null
            // condition is matched is left to the base.
            dbConditionList.Add(new DBCondition(FUNCTION_ID, functionId));
            dbConditionList.Add(new DBCondition(GROUP_ID, groupId));
            dbConditionList.Add(new DBCondition(EFFECTUATION_DATE, effectuationDate));
            // Overwrites whatever list the previous call left in the shared field, just before
            // selectBase runs.
            _conditionList = dbConditionList;
            // 検索
            DataTable dataTable = selectBase();

            // 戻り値作成
            MFunctionGroupPermission mFunctionGroupPermission = null;
            // No match gives null rather than an exception, so callers must check for null. If
            // several rows match, only Rows[0] is converted.
            if (dataTable.Rows.Count > 0)
            {
                mFunctionGroupPermission = ConvDataRow<MFunctionGroupPermission>(dataTable.Rows[0]);
            }

            return mFunctionGroupPermission;
        }

        #endregion

        #region Update ***

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="MFunctionGroupPermission"></param>
        /// <returns></returns>
        public int Update(MFunctionGroupPermission row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // Update sends all ten named columns, with the three key columns first; CREATE_DATE
            // and UPDATE_DATE are not among them.
            dbConditionList.Add(new DBCondition(FUNCTION_ID, row.FunctionId));
            dbConditionList.Add(new DBCondition(GROUP_ID, row.GroupId));
            dbConditionList.Add(new DBCondition(EFFECTUATION_DATE, row.EffectuationDate));
            dbConditionList.Add(new DBCondition(LAPSE_DATE, row.LapseDate));
            dbConditionList.Add(new DBCondition(REMARKS, row.Remarks));
            dbConditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            dbConditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            dbConditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            dbConditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            dbConditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = dbConditionList;
            return UpdateBase();
        }

        #endregion

        #region Insert ***

        /// <summary>
        /// 挿入
        /// </summary>
        /// <param name="MFunctionGroupPermission"></param>
        /// <returns></returns>
        public int Insert(MFunctionGroupPermission row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // Insert builds the same ten-column list as Update and InsertOrUpdate; only the base
            // routine differs. A new column therefore has to be added to all three lists and to
            // DefineParamList.
            dbConditionList.Add(new DBCondition(FUNCTION_ID, row.FunctionId));
            dbConditionList.Add(new DBCondition(GROUP_ID, row.GroupId));
            dbConditionList.Add(new DBCondition(EFFECTUATION_DATE, row.EffectuationDate));
            dbConditionList.Add(new DBCondition(LAPSE_DATE, row.LapseDate));
            dbConditionList.Add(new DBCondition(REMARKS, row.Remarks));
            dbConditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            dbConditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            dbConditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            dbConditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            dbConditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = dbConditionList;
            return InsertBase();
        }

        #endregion

        #region Delete ***

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="MFunctionGroupPermission"></param>
        /// <returns></returns>
        public int Delete(MFunctionGroupPermission row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // Only the three key columns are sent, so the other properties of row do not affect
            // which row is deleted. A null row throws as soon as FunctionId is read.
            dbConditionList.Add(new DBCondition(FUNCTION_ID, row.FunctionId));
            dbConditionList.Add(new DBCondition(GROUP_ID, row.GroupId));
            dbConditionList.Add(new DBCondition(EFFECTUATION_DATE, row.EffectuationDate));
            _conditionList = dbConditionList;
            return DeleteBase();
        }

        #endregion

        #region InsertOrUpdate ***

        /// <summary>
        /// 挿入または更新
        /// </summary>
        /// <remarks>対象行が存在する場合は更新を、存在しない場合は挿入を実行する。
        /// 処理完了後に対象行を挿入または更新する時に作成/更新した
        /// 監視項目列に対する値とRowNoを属性に持つSystem.Data.DataRowを返す</remarks>
        /// <param name="MFunctionGroupPermission"></param>
        /// <returns></returns>
        public int InsertOrUpdate(MFunctionGroupPermission row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // The list is the same as in Insert and Update. InsertOrUpdateBase chooses between
            // inserting and updating, and its int result is returned unchanged.
            dbConditionList.Add(new DBCondition(FUNCTION_ID, row.FunctionId));
            dbConditionList.Add(new DBCondition(GROUP_ID, row.GroupId));
            dbConditionList.Add(new DBCondition(EFFECTUATION_DATE, row.EffectuationDate));
            dbConditionList.Add(new DBCondition(LAPSE_DATE, row.LapseDate));
            dbConditionList.Add(new DBCondition(REMARKS, row.Remarks));
            dbConditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            dbConditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            dbConditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            dbConditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            dbConditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = dbConditionList;
            return InsertOrUpdateBase();
        }

        #endregion
    }
}
