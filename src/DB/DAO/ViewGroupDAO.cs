/*
 * Maps rows of one database table to MViewGroup objects and back, with every read and write
 * carried out by the generic base class. Each public method copies values into a new
 * DBConditionList, stores it in the inherited _conditionList field, and then calls the matching
 * base operation. The base operation works on the table name and column definitions that the
 * constructor set. Because each call replaces _conditionList, an instance only ever holds the
 * conditions of its most recent call, so the assignment must come right before the base call.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// Fixes the base class to MViewGroup, so ConvDataRow and the base operations work with that
    /// row type.
    /// </summary>
    public class ViewGroupDAO : NormalDAOBase<MViewGroup>
    {
        /// <summary>
        /// Copied into the inherited TableName by the constructor; the base operations take the
        /// table name from that property.
        /// </summary>
        private const string TABLE = "VIEW_GROUP";

        /// <summary>業務区分</summary>
        public const string BUSINESS_TYPE = "BUSINESS_TYPE";
        /// <summary>グループID</summary>
        public const string GROUP_ID = "GROUP_ID";
        /// <summary>効力発生日</summary>
        public const string EFFECTUATION_DATE = "EFFECTUATION_DATE";
        /// <summary>失効日</summary>
        public const string LAPSE_DATE = "LAPSE_DATE";
        /// <summary>備考</summary>
        public const string REMARKS = "REMARKS";
        /// <summary>登録外部ユーザID</summary>
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        /// <summary>登録機能ID</summary>
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        /// <summary>更新外部ユーザID</summary>
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        /// <summary>更新機能ID</summary>
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>行バージョン</summary>
        public const string ROW_VERSION = "ROW_VERSION";

        //定義パラメータ
        private static readonly DBDefineList DefineParamList = new DBDefineList(
             new DBDefine("CREATE_DATE", DbType.DateTime2, false)
             , new DBDefine("UPDATE_DATE", DbType.DateTime2, false)
             , new DBDefine("BUSINESS_TYPE", DbType.String, true)
             , new DBDefine("GROUP_ID", DbType.Decimal, true)
             , new DBDefine("EFFECTUATION_DATE", DbType.DateTime2, true)
             , new DBDefine("LAPSE_DATE", DbType.DateTime2, false)
             , new DBDefine("REMARKS", DbType.String, false)
             , new DBDefine("CREATE_USER_ID", DbType.String, false)
             , new DBDefine("CREATE_FUNCTION_ID", DbType.String, false)
             , new DBDefine("UPDATE_USER_ID", DbType.String, false)
             , new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false)
             , new DBDefine("ROW_VERSION", DbType.Binary, false));

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess">dbAccess</param>
        public ViewGroupDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Both assignments run once per instance, before any method can be called. The define
            // list is a single static object shared by every instance of this class.
            TableName = TABLE;
            // The list defines twelve columns. BUSINESS_TYPE, GROUP_ID and EFFECTUATION_DATE are
            // the only ones flagged true, and they are the same three columns that Select and
            // Delete filter by. CREATE_DATE and UPDATE_DATE have no public constant, and no method
            // here supplies a value for them.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="businessType">業務区分</param>
        /// <param name="groupId">グループID</param>
        /// <param name="effectuationDate">効力発生日</param>
        /// <returns>検索結果</returns>
        public MViewGroup Select(string businessType, decimal? groupId, DateTime? effectuationDate)
        {
            // One condition is added for each of the three columns flagged true. A null groupId or
            // effectuationDate is passed to DBCondition as it is, and the base class decides how a
            // null is matched.
            var conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(BUSINESS_TYPE, businessType));
            conditionList.Add(new DBCondition(GROUP_ID, groupId));
            conditionList.Add(new DBCondition(EFFECTUATION_DATE, effectuationDate));

            // This replaces any list left by an earlier call; selectBase reads it from this field.
            this._conditionList = conditionList;
            var ds = this.selectBase();
            MViewGroup data = null;
            // No matching row gives null. If more than one row comes back, only the first is
            // converted and the rest are ignored. For example, two returned rows still give a
            // single MViewGroup built from Rows[0].
            if (ds.Rows.Count > 0)
            {
                // ConvDataRow builds the MViewGroup from the row's column values.
                data = ConvDataRow<MViewGroup>(ds.Rows[0]);
            }
            return data;
        }

        /// <summary>
        /// UPDATE処理
        /// </summary>
        /// <param name="row">更新する行</param>
        /// <returns>影響を受けた行数</returns>
        public int Update(MViewGroup row)
        {
            // All ten columns that a caller can set are passed, key columns and ROW_VERSION
            // included, in the same order as Insert and InsertOrUpdate. UpdateBase decides which
            // of them select the row and which are written.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            conditionList.Add(new DBCondition(GROUP_ID, row.GroupId));
            conditionList.Add(new DBCondition(EFFECTUATION_DATE, row.EffectuationDate));
            conditionList.Add(new DBCondition(LAPSE_DATE, row.LapseDate));
            conditionList.Add(new DBCondition(REMARKS, row.Remarks));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // ROW_VERSION is defined as Binary in the define list, so row.RowVersion is passed as
            // a byte value, unchanged.
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditionList;
            // The count that UpdateBase reports is returned without change.
            return this.UpdateBase();
        }

        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="row">挿入する行</param>
        /// <returns>影響を受けた行数</returns>
        public int Insert(MViewGroup row)
        {
            // Passes the same ten columns as Update. CREATE_DATE and UPDATE_DATE are not among
            // them.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            conditionList.Add(new DBCondition(GROUP_ID, row.GroupId));
            conditionList.Add(new DBCondition(EFFECTUATION_DATE, row.EffectuationDate));
            conditionList.Add(new DBCondition(LAPSE_DATE, row.LapseDate));
            conditionList.Add(new DBCondition(REMARKS, row.Remarks));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditionList;
            return this.InsertBase();
        }

        /// <summary>
        /// DELETE処理
        /// </summary>
        /// <param name="row">削除する行</param>
        /// <returns>影響を受けた行数</returns>
        public int Delete(MViewGroup row)
        {
            // Only the three key columns are used, so every other field of row is ignored. A row
            // with just BusinessType, GroupId and EffectuationDate set is enough.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            conditionList.Add(new DBCondition(GROUP_ID, row.GroupId));
            conditionList.Add(new DBCondition(EFFECTUATION_DATE, row.EffectuationDate));
            this._conditionList = conditionList;
            return this.DeleteBase();
        }

        /// <summary>
        /// UPDATE登録処理（主キーをもとに更新/登録を行う）
        /// </summary>
        /// <param name="row">レコードの値</param>
        /// <returns>挿入/更新を行ったレコード数</returns>
        public int InsertOrUpdate(MViewGroup row)
        {
            // The same ten columns as Insert are passed. InsertOrUpdateBase chooses between
            // inserting and updating from these values and returns the count it reports.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            conditionList.Add(new DBCondition(GROUP_ID, row.GroupId));
            conditionList.Add(new DBCondition(EFFECTUATION_DATE, row.EffectuationDate));
            conditionList.Add(new DBCondition(LAPSE_DATE, row.LapseDate));
            conditionList.Add(new DBCondition(REMARKS, row.Remarks));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = conditionList;
            return this.InsertOrUpdateBase();
        }
    }
}
