/*
 * Maps rows of another table to MViewUser objects, with every read and write carried out by the
 * generic base class. Each method builds a fresh DBConditionList from its arguments or from the
 * row, assigns it to the inherited _conditionList field, and then calls the matching base
 * operation. The base operation also uses the table name and column definitions set in the
 * constructor. Rows are keyed by ECTD_NUMBER and USER_ID.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// Fixes the base class to MViewUser for ConvDataRow and every base operation.
    /// </summary>
    public class ViewUserDAO : NormalDAOBase<MViewUser>
    {
        /// <summary>
        /// Assigned to the inherited TableName in the constructor.
        /// </summary>
        private const string TABLE = "VIEW_USER";

        /// <summary>ectd番号</summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>ユーザID</summary>
        public const string USER_ID = "USER_ID";
        /// <summary>閲覧開始日時</summary>
        public const string VIEW_START_DATE = "VIEW_START_DATE";
        /// <summary>閲覧終了日時</summary>
        public const string VIEW_END_DATE = "VIEW_END_DATE";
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
             , new DBDefine("ECTD_NUMBER", DbType.String, true)
             , new DBDefine("USER_ID", DbType.String, true)
             , new DBDefine("VIEW_START_DATE", DbType.DateTime2, false, true)
             , new DBDefine("VIEW_END_DATE", DbType.DateTime2, false)
             , new DBDefine("CREATE_USER_ID", DbType.String, false)
             , new DBDefine("CREATE_FUNCTION_ID", DbType.String, false)
             , new DBDefine("UPDATE_USER_ID", DbType.String, false)
             , new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false)
             , new DBDefine("ROW_VERSION", DbType.Binary, false));

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess">dbAccess</param>
        public ViewUserDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // The table name and the shared static define list are set once, when the object is
            // built.
            TableName = TABLE;
            // The list defines eleven columns, and only ECTD_NUMBER and USER_ID are flagged true;
            // Select and Delete filter by the same two. VIEW_START_DATE is the only entry that
            // passes a fourth argument, and DBDefine decides what that argument does. No method
            // here supplies CREATE_DATE or UPDATE_DATE.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="ectdNumber">ectd番号</param>
        /// <param name="userId">ユーザID</param>
        /// <returns>検索結果</returns>
        public MViewUser Select(string ectdNumber, string userId)
        {
            // Filters by the two columns flagged true. Null arguments are passed to DBCondition
            // unchanged.
            var conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            conditionList.Add(new DBCondition(USER_ID, userId));

            // Replaces the list left by any earlier call; selectBase reads this field.
            this._conditionList = conditionList;
            var ds = this.selectBase();
            MViewUser data = null;
            // Zero rows gives null. With more than one row, only Rows[0] is converted.
            if (ds.Rows.Count > 0)
            {
                // ConvDataRow fills an MViewUser from the row's columns.
                data = ConvDataRow<MViewUser>(ds.Rows[0]);
            }
            return data;
        }

        /// <summary>
        /// UPDATE処理
        /// </summary>
        /// <param name="row">更新する行</param>
        /// <returns>影響を受けた行数</returns>
        public int Update(MViewUser row)
        {
            // Passes nine columns, keys and ROW_VERSION included, in the same order as Insert and
            // InsertOrUpdate. UpdateBase decides which columns locate the row and which are
            // written.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(USER_ID, row.UserId));
            // Both view dates are passed even when null. The fourth argument on VIEW_START_DATE's
            // definition is handled by the base class, not here.
            conditionList.Add(new DBCondition(VIEW_START_DATE, row.ViewStartDate));
            conditionList.Add(new DBCondition(VIEW_END_DATE, row.ViewEndDate));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditionList;
            // Returns the count from UpdateBase without change.
            return this.UpdateBase();
        }

        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="row">挿入する行</param>
        /// <returns>影響を受けた行数</returns>
        public int Insert(MViewUser row)
        {
            // Passes the same nine columns as Update. The two date columns that have no constant
            // are left out.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(USER_ID, row.UserId));
            conditionList.Add(new DBCondition(VIEW_START_DATE, row.ViewStartDate));
            conditionList.Add(new DBCondition(VIEW_END_DATE, row.ViewEndDate));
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
        public int Delete(MViewUser row)
        {
            // Only the two key columns are used, so a row with EctdNumber and UserId set is
            // enough. Every other field is ignored.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(USER_ID, row.UserId));
            this._conditionList = conditionList;
            return this.DeleteBase();
        }

        /// <summary>
        /// UPDATE登録処理（主キーをもとに更新/登録を行う）
        /// </summary>
        /// <param name="row">レコードの値</param>
        /// <returns>挿入/更新を行ったレコード数</returns>
        public int InsertOrUpdate(MViewUser row)
        {
            // The same nine columns as Insert. InsertOrUpdateBase decides from these values
            // whether to insert or update.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(USER_ID, row.UserId));
            conditionList.Add(new DBCondition(VIEW_START_DATE, row.ViewStartDate));
            conditionList.Add(new DBCondition(VIEW_END_DATE, row.ViewEndDate));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = conditionList;
            // Returns the count reported by InsertOrUpdateBase.
            return this.InsertOrUpdateBase();
        }
    }
}
