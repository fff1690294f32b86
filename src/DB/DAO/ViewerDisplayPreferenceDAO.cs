/*
 * Reads and writes rows of a per-user display settings table as MViewerDisplayPreference objects.
 * The generic base class does all database work. Each method fills a new DBConditionList, stores
 * it in the inherited _conditionList field, and calls selectBase, UpdateBase, InsertBase,
 * DeleteBase or InsertOrUpdateBase, which also use the table name and column definitions set by
 * the constructor. Only ECTD_NUMBER and USER_ID pick out a row. The remaining columns, such as
 * flags, layout rates and audit fields, are values that travel with it.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// Fixes the base class to MViewerDisplayPreference for ConvDataRow and every base operation.
    /// </summary>
    public class ViewerDisplayPreferenceDAO : NormalDAOBase<MViewerDisplayPreference>
    {
        /// <summary>
        /// Assigned to the inherited TableName by the constructor.
        /// </summary>
        private const string TABLE = "VIEWER_DISPLAY_PREFERENCE";

        /// <summary>ectd番号</summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>ユーザID</summary>
        public const string USER_ID = "USER_ID";
        /// <summary>通番</summary>
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        /// <summary>ツリー表示形式</summary>
        public const string TREE_DISPLAY_TYPE = "TREE_DISPLAY_TYPE";
        /// <summary>ツリー展開位置</summary>
        public const string TREE_DEPLOYING_POSITION = "TREE_DEPLOYING_POSITION";
        /// <summary>秘匿対象資料表示フラグ</summary>
        public const string TESTING_DATA_DISPLAY_FLAG = "TESTING_DATA_DISPLAY_FLAG";
        /// <summary>情報欄展開フラグ</summary>
        public const string HEADER_AREA_DEPLOYING_FLAG = "HEADER_AREA_DEPLOYING_FLAG";
        /// <summary>ツリー欄展開フラグ</summary>
        public const string TREE_AREA_DEPLOYING_FLAG = "TREE_AREA_DEPLOYING_FLAG";
        /// <summary>資料等欄展開フラグ</summary>
        public const string CONTENTS_AREA_DEPLOYING_FLAG = "CONTENTS_AREA_DEPLOYING_FLAG";
        /// <summary>資料管理情報欄展開フラグ</summary>
        public const string CONTENTS_MANAGEMENT_AREA_DEPLOYING_FLAG = "CONTENTS_MANAGEMENT_AREA_DEPLOYING_FLAG";
        /// <summary>垂直枠線位置</summary>
        public const string VERTICAL_FRAME_LINE_RATE = "VERTICAL_FRAME_LINE_RATE";
        /// <summary>水平枠線1位置</summary>
        public const string HORIZONTAL_FRAME_LINE_1_RATE = "HORIZONTAL_FRAME_LINE_1_RATE";
        /// <summary>水平枠線2位置</summary>
        public const string HORIZONTAL_FRAME_LINE_2_RATE = "HORIZONTAL_FRAME_LINE_2_RATE";
        /// <summary>備考</summary>
        public const string COMMENT = "COMMENT";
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
             , new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, false)
             , new DBDefine("TREE_DISPLAY_TYPE", DbType.Decimal, false)
             , new DBDefine("TREE_DEPLOYING_POSITION", DbType.String, false)
             , new DBDefine("TESTING_DATA_DISPLAY_FLAG", DbType.Boolean, false)
             , new DBDefine("HEADER_AREA_DEPLOYING_FLAG", DbType.Boolean, false)
             , new DBDefine("TREE_AREA_DEPLOYING_FLAG", DbType.Boolean, false)
             , new DBDefine("CONTENTS_AREA_DEPLOYING_FLAG", DbType.Boolean, false)
             , new DBDefine("CONTENTS_MANAGEMENT_AREA_DEPLOYING_FLAG", DbType.Boolean, false)
             , new DBDefine("VERTICAL_FRAME_LINE_RATE", DbType.Decimal, false)
             , new DBDefine("HORIZONTAL_FRAME_LINE_1_RATE", DbType.Decimal, false)
             , new DBDefine("HORIZONTAL_FRAME_LINE_2_RATE", DbType.Decimal, false)
             , new DBDefine("COMMENT", DbType.String, false)
             , new DBDefine("CREATE_USER_ID", DbType.String, false)
             , new DBDefine("CREATE_FUNCTION_ID", DbType.String, false)
             , new DBDefine("UPDATE_USER_ID", DbType.String, false)
             , new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false)
             , new DBDefine("ROW_VERSION", DbType.Binary, false));

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess">dbAccess</param>
        public ViewerDisplayPreferenceDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Sets the table name once per instance. The define list assigned next is one static
            // object shared by all instances.
            TableName = TABLE;
            // The list defines twenty-one columns, and only ECTD_NUMBER and USER_ID are flagged
            // true. SEQUENCE_NUMBER is flagged false and is not used by Select or Delete. The five
            // deploying or display flags are Boolean, and the three frame line rates are Decimal.
            // TREE_DISPLAY_TYPE is Decimal, while TREE_DEPLOYING_POSITION is String. No method
            // here supplies CREATE_DATE or UPDATE_DATE.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="ectdNumber">ectd番号</param>
        /// <param name="userId">ユーザID</param>
        /// <returns>検索結果</returns>
        public MViewerDisplayPreference Select(string ectdNumber, string userId)
        {
            // Filters only by the two columns flagged true. SEQUENCE_NUMBER is not part of the
            // filter, so rows that differ only in that column cannot be told apart here.
            var conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            conditionList.Add(new DBCondition(USER_ID, userId));

            // Overwrites the list from any earlier call; selectBase reads this field.
            this._conditionList = conditionList;
            var ds = this.selectBase();
            MViewerDisplayPreference data = null;
            // Zero rows gives null, so callers must handle a user who has no saved settings. With
            // two or more rows, only Rows[0] is converted and the others are dropped.
            if (ds.Rows.Count > 0)
            {
                // ConvDataRow fills the model's properties from the row's columns.
                data = ConvDataRow<MViewerDisplayPreference>(ds.Rows[0]);
            }
            return data;
        }

        /// <summary>
        /// UPDATE処理
        /// </summary>
        /// <param name="row">更新する行</param>
        /// <returns>影響を受けた行数</returns>
        public int Update(MViewerDisplayPreference row)
        {
            // Passes nineteen columns, keys and ROW_VERSION included. Their order matches Insert
            // and InsertOrUpdate, and UpdateBase decides which locate the row and which are
            // written.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(USER_ID, row.UserId));
            // SEQUENCE_NUMBER is passed as a value here, although Select and Delete ignore it.
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(TREE_DISPLAY_TYPE, row.TreeDisplayType));
            conditionList.Add(new DBCondition(TREE_DEPLOYING_POSITION, row.TreeDeployingPosition));
            // The five flags that follow are defined as Boolean, so each is passed as the model's
            // flag value with no conversion.
            conditionList.Add(new DBCondition(TESTING_DATA_DISPLAY_FLAG, row.TestingDataDisplayFlag));
            conditionList.Add(new DBCondition(HEADER_AREA_DEPLOYING_FLAG, row.HeaderAreaDeployingFlag));
            conditionList.Add(new DBCondition(TREE_AREA_DEPLOYING_FLAG, row.TreeAreaDeployingFlag));
            conditionList.Add(new DBCondition(CONTENTS_AREA_DEPLOYING_FLAG, row.ContentsAreaDeployingFlag));
            conditionList.Add(new DBCondition(CONTENTS_MANAGEMENT_AREA_DEPLOYING_FLAG, row.ContentsManagementAreaDeployingFlag));
            // The three rates are defined as Decimal. This class does not check them against any
            // range, so any value in the model is passed on.
            conditionList.Add(new DBCondition(VERTICAL_FRAME_LINE_RATE, row.VerticalFrameLineRate));
            conditionList.Add(new DBCondition(HORIZONTAL_FRAME_LINE_1_RATE, row.HorizontalFrameLine1Rate));
            conditionList.Add(new DBCondition(HORIZONTAL_FRAME_LINE_2_RATE, row.HorizontalFrameLine2Rate));
            conditionList.Add(new DBCondition(COMMENT, row.Comment));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // ROW_VERSION is defined as Binary and is passed from the model unchanged.
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditionList;
            // Returns the count that UpdateBase reports, unchanged.
            return this.UpdateBase();
        }

        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="row">挿入する行</param>
        /// <returns>影響を受けた行数</returns>
        public int Insert(MViewerDisplayPreference row)
        {
            // Passes the same nineteen columns as Update, in the same order. CREATE_DATE and
            // UPDATE_DATE are not among them.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(USER_ID, row.UserId));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(TREE_DISPLAY_TYPE, row.TreeDisplayType));
            conditionList.Add(new DBCondition(TREE_DEPLOYING_POSITION, row.TreeDeployingPosition));
            // The flag and layout values are stored as given, and no defaults are filled in here
            // for a flag or rate the caller left unset.
            conditionList.Add(new DBCondition(TESTING_DATA_DISPLAY_FLAG, row.TestingDataDisplayFlag));
            conditionList.Add(new DBCondition(HEADER_AREA_DEPLOYING_FLAG, row.HeaderAreaDeployingFlag));
            conditionList.Add(new DBCondition(TREE_AREA_DEPLOYING_FLAG, row.TreeAreaDeployingFlag));
            conditionList.Add(new DBCondition(CONTENTS_AREA_DEPLOYING_FLAG, row.ContentsAreaDeployingFlag));
            conditionList.Add(new DBCondition(CONTENTS_MANAGEMENT_AREA_DEPLOYING_FLAG, row.ContentsManagementAreaDeployingFlag));
            conditionList.Add(new DBCondition(VERTICAL_FRAME_LINE_RATE, row.VerticalFrameLineRate));
            conditionList.Add(new DBCondition(HORIZONTAL_FRAME_LINE_1_RATE, row.HorizontalFrameLine1Rate));
            conditionList.Add(new DBCondition(HORIZONTAL_FRAME_LINE_2_RATE, row.HorizontalFrameLine2Rate));
            conditionList.Add(new DBCondition(COMMENT, row.Comment));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // As in Update, ROW_VERSION comes straight from the model.
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditionList;
            // Returns the count that InsertBase reports.
            return this.InsertBase();
        }

        /// <summary>
        /// DELETE処理
        /// </summary>
        /// <param name="row">削除する行</param>
        /// <returns>影響を受けた行数</returns>
        public int Delete(MViewerDisplayPreference row)
        {
            // Only the two key columns are used, so every row matching them is targeted whatever
            // its SEQUENCE_NUMBER. Other fields of row are ignored.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(USER_ID, row.UserId));
            this._conditionList = conditionList;
            // Returns the count that DeleteBase reports. The number of rows removed depends on how
            // many rows share the two key values.
            return this.DeleteBase();
        }

        /// <summary>
        /// UPDATE登録処理（主キーをもとに更新/登録を行う）
        /// </summary>
        /// <param name="row">レコードの値</param>
        /// <returns>挿入/更新を行ったレコード数</returns>
        public int InsertOrUpdate(MViewerDisplayPreference row)
        {
            // The same nineteen columns as Insert. InsertOrUpdateBase decides from these values
            // whether the row is inserted or updated.
            DBConditionList conditionList = new DBConditionList();

            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(USER_ID, row.UserId));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(TREE_DISPLAY_TYPE, row.TreeDisplayType));
            conditionList.Add(new DBCondition(TREE_DEPLOYING_POSITION, row.TreeDeployingPosition));
            // The flags, rates and comment are passed exactly as in Insert and Update, so all
            // three write paths send identical column sets.
            conditionList.Add(new DBCondition(TESTING_DATA_DISPLAY_FLAG, row.TestingDataDisplayFlag));
            conditionList.Add(new DBCondition(HEADER_AREA_DEPLOYING_FLAG, row.HeaderAreaDeployingFlag));
            conditionList.Add(new DBCondition(TREE_AREA_DEPLOYING_FLAG, row.TreeAreaDeployingFlag));
            conditionList.Add(new DBCondition(CONTENTS_AREA_DEPLOYING_FLAG, row.ContentsAreaDeployingFlag));
            conditionList.Add(new DBCondition(CONTENTS_MANAGEMENT_AREA_DEPLOYING_FLAG, row.ContentsManagementAreaDeployingFlag));
            conditionList.Add(new DBCondition(VERTICAL_FRAME_LINE_RATE, row.VerticalFrameLineRate));
            conditionList.Add(new DBCondition(HORIZONTAL_FRAME_LINE_1_RATE, row.HorizontalFrameLine1Rate));
            conditionList.Add(new DBCondition(HORIZONTAL_FRAME_LINE_2_RATE, row.HorizontalFrameLine2Rate));
            conditionList.Add(new DBCondition(COMMENT, row.Comment));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = conditionList;
            // Returns the count that InsertOrUpdateBase reports.
            return this.InsertOrUpdateBase();
        }
    }
}
