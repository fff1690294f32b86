/*
 * Reads and writes per-user list display preferences, such as the display count, sort column and
 * order, the column visibility flags and the column layout text, as MDisplayListPreference rows in
 * the DISPLAY_LIST_PREFERENCE table. The constructor hands the table name and a fixed column
 * definition list to NormalDAOBase. Each public method then replaces the inherited _conditionList
 * with a new list built from its arguments and calls one base operation: selectBase, UpdateBase,
 * InsertBase, DeleteBase or InsertOrUpdateBase. Because every method rebuilds that shared field
 * just before its base call, the base call uses only the columns that method added.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// NormalDAOBase is closed over MDisplayListPreference, the type that ConvDataRow produces in
    /// Select and that Update, Insert, Delete and InsertOrUpdate read their values from. The public
    /// column-name constants below are used in DefineParamList and in every condition list, so a
    /// column name has to change only in its constant.
    /// </summary>
    public class DisplayListPreferenceDAO: NormalDAOBase<MDisplayListPreference>
    {
        /// <summary>
        /// Physical table name. It stays private and reaches the base class only through the
        /// TableName assignment in the constructor.
        /// </summary>
        private const string TABLE = "DISPLAY_LIST_PREFERENCE";
        // DB項目名
        /// <summary>
        /// ユーザーID
        /// </summary>
        public const string USER_ID = "USER_ID";
        /// <summary>
        /// 表示件数
        /// </summary>
        public const string DISPLAY_COUNT = "DISPLAY_COUNT";
        /// <summary>
        /// ソート列
        /// </summary>
        public const string SORT_COLUMN = "SORT_COLUMN";
        /// <summary>
        /// ソートオーダー
        /// </summary>
        public const string SORT_ORDER = "SORT_ORDER";
        /// <summary>
        /// No表示フラグ
        /// </summary>
        public const string NO_FLAG = "NO_FLAG";
        /// <summary>
        /// eCTD番号表示フラグ
        /// </summary>
        public const string ECTD_NUMBER_FLAG = "ECTD_NUMBER_FLAG";
        /// <summary>
        /// 医薬品に用いる販売名を示す名称表示フラグ
        /// </summary>
        public const string SALES_NAME_FLAG = "SALES_NAME_FLAG";
        /// <summary>
        /// 文書表示フラグ
        /// </summary>
        public const string DOCUMENT_FLAG = "DOCUMENT_FLAG";
        /// <summary>
        /// Page表示フラグ
        /// </summary>
        public const string PAGE_FLAG = "PAGE_FLAG";
        /// <summary>
        /// 指摘表示フラグ
        /// </summary>
        public const string COMMENT_TITLE_FLAG = "COMMENT_TITLE_FLAG";
        /// <summary>
        /// モジュールフラグ
        /// </summary>
        public const string CATEGORY_FLAG = "CATEGORY_FLAG";
        /// <summary>
        /// 作成者表示フラグ
        /// </summary>
        public const string CREATE_USER_FLAG = "CREATE_USER_FLAG";
        /// <summary>
        /// 作成日時表示フラグ
        /// </summary>
        public const string CREATE_DATE_FLAG = "CREATE_DATE_FLAG";
        /// <summary>
        /// 更新日時表示フラグ
        /// </summary>
        public const string UPDATE_DATE_FLAG = "UPDATE_DATE_FLAG";
        /// <summary>
        /// 指摘詳細表示フラグ
        /// </summary>
        public const string COMMENT_FLAG = "COMMENT_FLAG";
        /// <summary>
        /// 箇所表示フラグ
        /// </summary>
        public const string MARKING_PLACE_FLAG = "MARKING_PLACE_FLAG";
        /// <summary>
        /// レビュー区分表示フラグ
        /// </summary>
        public const string COMMENT_TYPE_FLAG = "COMMENT_TYPE_FLAG";
        /// <summary>
        /// 回答表示フラグ
        /// </summary>
        public const string REPLY_FLAG = "REPLY_FLAG";
        /// <summary>
        /// 重要度表示フラグ
        /// </summary>
        public const string SEVERITY_FLAG = "SEVERITY_FLAG";
        /// <summary>
        /// 参考指摘表示フラグ
        /// </summary>
        public const string REFERENCE_FLAG = "REFERENCE_FLAG";
        /// <summary>
        /// 出力有無表示フラグ
        /// </summary>
        public const string OUTPUT_FLAG = "OUTPUT_FLAG";
        /// <summary>
        /// 出力タイミング表示フラグ
        /// </summary>
        public const string OUTPUT_TIME_FLAG = "OUTPUT_TIME_FLAG";
        /// <summary>
        /// 背景色フラグ
        /// </summary>
        public const string COLOR_FLAG = "COLOR_FLAG";
        /// <summary>
        /// ロック状態表示フラグ
        /// </summary>
        public const string LOCK_FLAG = "LOCK_FLAG";
        /// <summary>
        /// 任意区分１表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_1_FLAG = "OPTIONAL_CATEGORY_1_FLAG";
        /// <summary>
        /// 任意区分2-1表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_1_FLAG = "OPTIONAL_CATEGORY_2_1_FLAG";
        /// <summary>
        /// 任意区分2-2表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_2_FLAG = "OPTIONAL_CATEGORY_2_2_FLAG";
        /// <summary>
        /// 任意区分2-3表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_3_FLAG = "OPTIONAL_CATEGORY_2_3_FLAG";
        /// <summary>
        /// 任意区分2-4表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_4_FLAG = "OPTIONAL_CATEGORY_2_4_FLAG";
        /// <summary>
        /// 任意区分2-5表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_5_FLAG = "OPTIONAL_CATEGORY_2_5_FLAG";
        /// <summary>
        /// 任意区分2-6表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_6_FLAG = "OPTIONAL_CATEGORY_2_6_FLAG";
        /// <summary>
        /// 任意区分2-7表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_7_FLAG = "OPTIONAL_CATEGORY_2_7_FLAG";
        /// <summary>
        /// 任意区分2-8表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_8_FLAG = "OPTIONAL_CATEGORY_2_8_FLAG";
        /// <summary>
        /// 任意区分2-9表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_9_FLAG = "OPTIONAL_CATEGORY_2_9_FLAG";
        /// <summary>
        /// 任意区分2-10表示フラグ
        /// </summary>
        public const string OPTIONAL_CATEGORY_2_10_FLAG = "OPTIONAL_CATEGORY_2_10_FLAG";
        /// <summary>
        /// 表示一覧モード
        /// </summary>
        public const string DISPLAY_ITEM_MODE = "DISPLAY_ITEM_MODE";
        /// <summary>
        /// 表示項目情報
        /// </summary>
        public const string COLS_INFORMATION = "COLS_INFORMATION";
        /// <summary>
        /// 登録ユーザーＩＤ
        /// </summary>
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        /// <summary>
        /// 登録機能ＩＤ
        /// </summary>
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        /// <summary>
        /// 更新ユーザーＩＤ
        /// </summary>
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        /// <summary>
        /// 更新機能ＩＤ
        /// </summary>
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";

        /// <summary>
        /// Unlike the other column constants, this one has no summary. It is defined as
        /// DbType.Binary and is sent by Update, Insert and InsertOrUpdate exactly as the caller's
        /// row holds it. Select and Delete never use it.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// Column definitions shared by every instance, one entry per table column, 44 in all:
        /// CREATE_DATE and UPDATE_DATE, then the 42 columns the three write methods send. USER_ID
        /// and DISPLAY_ITEM_MODE are the only entries given true as the third argument, and they
        /// are the same two columns that Select and Delete filter on. CREATE_DATE and UPDATE_DATE
        /// are named by literals rather than constants, are passed false, and appear in no
        /// condition list built in this class.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine(USER_ID, DbType.String, true),
            new DBDefine(DISPLAY_COUNT, DbType.Decimal),
            new DBDefine(SORT_COLUMN, DbType.String),
            new DBDefine(SORT_ORDER, DbType.String),
            new DBDefine(NO_FLAG, DbType.Boolean),
            new DBDefine(ECTD_NUMBER_FLAG, DbType.Boolean),
            new DBDefine(SALES_NAME_FLAG, DbType.Boolean),
            new DBDefine(DOCUMENT_FLAG, DbType.Boolean),
            new DBDefine(PAGE_FLAG, DbType.Boolean),
            new DBDefine(COMMENT_TITLE_FLAG, DbType.Boolean),
            new DBDefine(CATEGORY_FLAG, DbType.Boolean),
            new DBDefine(CREATE_USER_FLAG, DbType.Boolean),
            new DBDefine(CREATE_DATE_FLAG, DbType.Boolean),
            new DBDefine(UPDATE_DATE_FLAG, DbType.Boolean),
            new DBDefine(COMMENT_FLAG, DbType.Boolean),
            new DBDefine(MARKING_PLACE_FLAG, DbType.Boolean),
            new DBDefine(COMMENT_TYPE_FLAG, DbType.Boolean),
            new DBDefine(REPLY_FLAG, DbType.Boolean),
            new DBDefine(SEVERITY_FLAG, DbType.Boolean),
            new DBDefine(REFERENCE_FLAG, DbType.Boolean),
            new DBDefine(OUTPUT_FLAG, DbType.Boolean),
            new DBDefine(OUTPUT_TIME_FLAG, DbType.Boolean),
            new DBDefine(COLOR_FLAG, DbType.Boolean),
            new DBDefine(LOCK_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_1_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_1_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_2_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_3_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_4_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_5_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_6_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_7_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_8_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_9_FLAG, DbType.Boolean),
            new DBDefine(OPTIONAL_CATEGORY_2_10_FLAG, DbType.Boolean),
            new DBDefine(DISPLAY_ITEM_MODE, DbType.Decimal, true),
            new DBDefine(COLS_INFORMATION, DbType.String),
            new DBDefine(CREATE_USER_ID, DbType.String),
            new DBDefine(CREATE_FUNCTION_ID, DbType.String),
            new DBDefine(UPDATE_USER_ID, DbType.String),
            new DBDefine(UPDATE_FUNCTION_ID, DbType.String),
            new DBDefine(ROW_VERSION, DbType.Binary));

        /// <summary>
        /// The DBAccess instance is handed straight to the base constructor. This class keeps no
        /// other reference to it.
        /// </summary>
        public DisplayListPreferenceDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // TableName and DefineList are set here, once per instance, so that every base
            // operation called later runs against this table and its 44 column definitions.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// Looks up the preference stored for one user and one display item mode. It returns null
        /// when nothing is stored, so callers must handle that case, for example by falling back to
        /// default settings.
        /// </summary>
        public MDisplayListPreference Select(string userId, decimal displayItemMode)
        {
            // A fresh list is needed because _conditionList may still hold the 42 entries left by
            // an earlier Update, Insert or InsertOrUpdate on the same instance. Reusing it would
            // add those values to this lookup.
            _conditionList = new DBConditionList();
            // The lookup key is the pair (USER_ID, DISPLAY_ITEM_MODE). For example, userId "u1"
            // with displayItemMode 2 matches only that user's preference for mode 2, not the same
            // user's preference for mode 1.
            _conditionList.Add(new DBCondition(USER_ID, userId));
            _conditionList.Add(new DBCondition(DISPLAY_ITEM_MODE, displayItemMode));

            // selectBase builds the query from TableName, DefineList and the two conditions just
            // added, and returns the matching rows as a DataTable.
            DataTable dataTable = selectBase();

            MDisplayListPreference result = null;
            // An empty result leaves result as null. If more than one row matches the pair, only
            // the first row is used and the rest are ignored.
            if (dataTable.Rows.Count > 0)
            {
                // ConvDataRow maps the columns of the first row onto a new MDisplayListPreference.
                result = ConvDataRow<MDisplayListPreference>(dataTable.Rows[0]);
            }
            return result;
        }

        /// <summary>
        /// Writes every column of the given preference back to the table through UpdateBase. It
        /// returns whatever int UpdateBase returns. Every row property is read, so row must not be
        /// null.
        /// </summary>
        public int Update(MDisplayListPreference row)
        {
            // The list is rebuilt from scratch so that no condition left over from Select or
            // Delete is mixed into the update.
            _conditionList = new DBConditionList();
            // The 42 entries below follow the order of DefineParamList, minus CREATE_DATE and
            // UPDATE_DATE. Insert and InsertOrUpdate build an identical list. A new column
            // therefore needs its constant, a DBDefine entry and one line in each of these three
            // methods.
            _conditionList.Add(new DBCondition(USER_ID, row.UserId));
            // DisplayCount is paired with a column defined as DbType.Decimal, and the column is
            // passed as the row holds it.
            _conditionList.Add(new DBCondition(DISPLAY_COUNT, row.DisplayCount));
            _conditionList.Add(new DBCondition(SORT_COLUMN, row.SortColumn));
            _conditionList.Add(new DBCondition(SORT_ORDER, row.SortOrder));
            // The next twenty entries are the column display flags, each defined as
            // DbType.Boolean, running from NO_FLAG through LOCK_FLAG.
            _conditionList.Add(new DBCondition(NO_FLAG, row.NoFlag));
            _conditionList.Add(new DBCondition(ECTD_NUMBER_FLAG, row.EctdNumberFlag));
            _conditionList.Add(new DBCondition(SALES_NAME_FLAG, row.SalesNameFlag));
            _conditionList.Add(new DBCondition(DOCUMENT_FLAG, row.DocumentFlag));
            _conditionList.Add(new DBCondition(PAGE_FLAG, row.PageFlag));
            _conditionList.Add(new DBCondition(COMMENT_TITLE_FLAG, row.CommentTitleFlag));
            _conditionList.Add(new DBCondition(CATEGORY_FLAG, row.CategoryFlag));
            _conditionList.Add(new DBCondition(CREATE_USER_FLAG, row.CreateUserFlag));
            _conditionList.Add(new DBCondition(CREATE_DATE_FLAG, row.CreateDateFlag));
            _conditionList.Add(new DBCondition(UPDATE_DATE_FLAG, row.UpdateDateFlag));
            _conditionList.Add(new DBCondition(COMMENT_FLAG, row.CommentFlag));
            _conditionList.Add(new DBCondition(MARKING_PLACE_FLAG, row.MarkingPlaceFlag));
            _conditionList.Add(new DBCondition(COMMENT_TYPE_FLAG, row.CommentTypeFlag));
            _conditionList.Add(new DBCondition(REPLY_FLAG, row.ReplyFlag));
            _conditionList.Add(new DBCondition(SEVERITY_FLAG, row.SeverityFlag));
            _conditionList.Add(new DBCondition(REFERENCE_FLAG, row.ReferenceFlag));
            _conditionList.Add(new DBCondition(OUTPUT_FLAG, row.OutputFlag));
            _conditionList.Add(new DBCondition(OUTPUT_TIME_FLAG, row.OutputTimeFlag));
            _conditionList.Add(new DBCondition(COLOR_FLAG, row.ColorFlag));
            _conditionList.Add(new DBCondition(LOCK_FLAG, row.LockFlag));
            // Optional category flags: one for category 1 and ten for categories 2-1 to 2-10. The
            // property names drop the hyphen, so OPTIONAL_CATEGORY_2_10_FLAG maps to
            // OptionalCategory210Flag.
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_1_FLAG, row.OptionalCategory1Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_1_FLAG, row.OptionalCategory21Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_2_FLAG, row.OptionalCategory22Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_3_FLAG, row.OptionalCategory23Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_4_FLAG, row.OptionalCategory24Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_5_FLAG, row.OptionalCategory25Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_6_FLAG, row.OptionalCategory26Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_7_FLAG, row.OptionalCategory27Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_8_FLAG, row.OptionalCategory28Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_9_FLAG, row.OptionalCategory29Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_10_FLAG, row.OptionalCategory210Flag));
            // DISPLAY_ITEM_MODE sits here among the ordinary columns, not at the front with
            // USER_ID. How UpdateBase tells the key columns from the updated ones is left to the
            // base class and DefineList.
            _conditionList.Add(new DBCondition(DISPLAY_ITEM_MODE, row.DisplayItemMode));
            // ColsInformation is a free-form string column and is passed unchanged.
            _conditionList.Add(new DBCondition(COLS_INFORMATION, row.ColsInformation));
            // The creator and updater IDs are taken from the row as supplied. This class sets none
            // of them, so the caller is responsible for filling them in.
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // The row version is passed exactly as it was read, so callers should update a row
            // obtained from Select rather than a newly constructed object.
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // UpdateBase reads the 42 conditions built above together with TableName and
            // DefineList.
            return UpdateBase();
        }

        /// <summary>
        /// Adds a new preference row. It builds the same 42 column values as Update, in the same
        /// order, and returns whatever InsertBase returns.
        /// </summary>
        public int Insert(MDisplayListPreference row)
        {
            // The list is started fresh, so only this row's values reach InsertBase.
            _conditionList = new DBConditionList();
            // USER_ID and DISPLAY_ITEM_MODE, together with the other columns, come entirely from
            // the caller's row. This class generates no ID or mode of its own.
            _conditionList.Add(new DBCondition(USER_ID, row.UserId));
            _conditionList.Add(new DBCondition(DISPLAY_COUNT, row.DisplayCount));
            _conditionList.Add(new DBCondition(SORT_COLUMN, row.SortColumn));
            _conditionList.Add(new DBCondition(SORT_ORDER, row.SortOrder));
            _conditionList.Add(new DBCondition(NO_FLAG, row.NoFlag));
            _conditionList.Add(new DBCondition(ECTD_NUMBER_FLAG, row.EctdNumberFlag));
            _conditionList.Add(new DBCondition(SALES_NAME_FLAG, row.SalesNameFlag));
            _conditionList.Add(new DBCondition(DOCUMENT_FLAG, row.DocumentFlag));
            _conditionList.Add(new DBCondition(PAGE_FLAG, row.PageFlag));
            _conditionList.Add(new DBCondition(COMMENT_TITLE_FLAG, row.CommentTitleFlag));
            _conditionList.Add(new DBCondition(CATEGORY_FLAG, row.CategoryFlag));
            _conditionList.Add(new DBCondition(CREATE_USER_FLAG, row.CreateUserFlag));
            _conditionList.Add(new DBCondition(CREATE_DATE_FLAG, row.CreateDateFlag));
            _conditionList.Add(new DBCondition(UPDATE_DATE_FLAG, row.UpdateDateFlag));
            _conditionList.Add(new DBCondition(COMMENT_FLAG, row.CommentFlag));
            _conditionList.Add(new DBCondition(MARKING_PLACE_FLAG, row.MarkingPlaceFlag));
            _conditionList.Add(new DBCondition(COMMENT_TYPE_FLAG, row.CommentTypeFlag));
            _conditionList.Add(new DBCondition(REPLY_FLAG, row.ReplyFlag));
            _conditionList.Add(new DBCondition(SEVERITY_FLAG, row.SeverityFlag));
            _conditionList.Add(new DBCondition(REFERENCE_FLAG, row.ReferenceFlag));
            _conditionList.Add(new DBCondition(OUTPUT_FLAG, row.OutputFlag));
            _conditionList.Add(new DBCondition(OUTPUT_TIME_FLAG, row.OutputTimeFlag));
            _conditionList.Add(new DBCondition(COLOR_FLAG, row.ColorFlag));
            _conditionList.Add(new DBCondition(LOCK_FLAG, row.LockFlag));
            // The optional category flags follow the same property mapping as in Update. A
            // mismatch here against Update would leave inserted and updated rows with different
            // values for these columns.
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_1_FLAG, row.OptionalCategory1Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_1_FLAG, row.OptionalCategory21Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_2_FLAG, row.OptionalCategory22Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_3_FLAG, row.OptionalCategory23Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_4_FLAG, row.OptionalCategory24Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_5_FLAG, row.OptionalCategory25Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_6_FLAG, row.OptionalCategory26Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_7_FLAG, row.OptionalCategory27Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_8_FLAG, row.OptionalCategory28Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_9_FLAG, row.OptionalCategory29Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_10_FLAG, row.OptionalCategory210Flag));
            _conditionList.Add(new DBCondition(DISPLAY_ITEM_MODE, row.DisplayItemMode));
            _conditionList.Add(new DBCondition(COLS_INFORMATION, row.ColsInformation));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // RowVersion is passed from the row for an insert as well. What the base does with it
            // is not decided in this class.
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // InsertBase uses the 42 conditions, TableName and DefineList set up for this
            // instance.
            return InsertBase();
        }

        /// <summary>
        /// Removes the preference identified by the row's user ID and display item mode. It returns
        /// whatever DeleteBase returns.
        /// </summary>
        public int Delete(MDisplayListPreference row)
        {
            // Only the two lookup columns are added. Every other property of row, including
            // RowVersion, is ignored, so a row built with just UserId and DisplayItemMode is
            // enough.
            _conditionList = new DBConditionList();
            // Using the same pair as Select means the row deleted is the one Select would return
            // for that user and mode.
            _conditionList.Add(new DBCondition(USER_ID, row.UserId));
            _conditionList.Add(new DBCondition(DISPLAY_ITEM_MODE, row.DisplayItemMode));

            // DeleteBase runs with these two conditions only. The list is rebuilt at every call,
            // so no earlier method's columns can widen or narrow the delete.
            return DeleteBase();
        }

        /// <summary>
        /// Saves the preference through InsertOrUpdateBase, the base operation that covers both an
        /// insert and an update. It sends the same 42 column values as Insert and Update and
        /// returns the base result.
        /// </summary>
        public int InsertOrUpdate(MDisplayListPreference row)
        {
            // Rebuilding the list here keeps the two-condition state left by Select or Delete out
            // of the upsert.
            _conditionList = new DBConditionList();
            // The user ID and, further down, DISPLAY_ITEM_MODE are included like any other column.
            // They are the two columns Select and Delete treat as the row's identity.
            _conditionList.Add(new DBCondition(USER_ID, row.UserId));
            _conditionList.Add(new DBCondition(DISPLAY_COUNT, row.DisplayCount));
            _conditionList.Add(new DBCondition(SORT_COLUMN, row.SortColumn));
            _conditionList.Add(new DBCondition(SORT_ORDER, row.SortOrder));
            _conditionList.Add(new DBCondition(NO_FLAG, row.NoFlag));
            _conditionList.Add(new DBCondition(ECTD_NUMBER_FLAG, row.EctdNumberFlag));
            _conditionList.Add(new DBCondition(SALES_NAME_FLAG, row.SalesNameFlag));
            _conditionList.Add(new DBCondition(DOCUMENT_FLAG, row.DocumentFlag));
            _conditionList.Add(new DBCondition(PAGE_FLAG, row.PageFlag));
            _conditionList.Add(new DBCondition(COMMENT_TITLE_FLAG, row.CommentTitleFlag));
            _conditionList.Add(new DBCondition(CATEGORY_FLAG, row.CategoryFlag));
            _conditionList.Add(new DBCondition(CREATE_USER_FLAG, row.CreateUserFlag));
            _conditionList.Add(new DBCondition(CREATE_DATE_FLAG, row.CreateDateFlag));
            _conditionList.Add(new DBCondition(UPDATE_DATE_FLAG, row.UpdateDateFlag));
            _conditionList.Add(new DBCondition(COMMENT_FLAG, row.CommentFlag));
            _conditionList.Add(new DBCondition(MARKING_PLACE_FLAG, row.MarkingPlaceFlag));
            _conditionList.Add(new DBCondition(COMMENT_TYPE_FLAG, row.CommentTypeFlag));
            _conditionList.Add(new DBCondition(REPLY_FLAG, row.ReplyFlag));
            _conditionList.Add(new DBCondition(SEVERITY_FLAG, row.SeverityFlag));
            _conditionList.Add(new DBCondition(REFERENCE_FLAG, row.ReferenceFlag));
            _conditionList.Add(new DBCondition(OUTPUT_FLAG, row.OutputFlag));
            _conditionList.Add(new DBCondition(OUTPUT_TIME_FLAG, row.OutputTimeFlag));
            _conditionList.Add(new DBCondition(COLOR_FLAG, row.ColorFlag));
            _conditionList.Add(new DBCondition(LOCK_FLAG, row.LockFlag));
            // The optional category mapping is the same as in Insert and Update. Keep all three
            // lists aligned whenever a category flag is added or renamed.
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_1_FLAG, row.OptionalCategory1Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_1_FLAG, row.OptionalCategory21Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_2_FLAG, row.OptionalCategory22Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_3_FLAG, row.OptionalCategory23Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_4_FLAG, row.OptionalCategory24Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_5_FLAG, row.OptionalCategory25Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_6_FLAG, row.OptionalCategory26Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_7_FLAG, row.OptionalCategory27Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_8_FLAG, row.OptionalCategory28Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_9_FLAG, row.OptionalCategory29Flag));
            _conditionList.Add(new DBCondition(OPTIONAL_CATEGORY_2_10_FLAG, row.OptionalCategory210Flag));
            _conditionList.Add(new DBCondition(DISPLAY_ITEM_MODE, row.DisplayItemMode));
            _conditionList.Add(new DBCondition(COLS_INFORMATION, row.ColsInformation));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // As in Update, the row version comes from the caller's row exactly as held, and for a
            // brand-new row it is whatever the model holds.
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // InsertOrUpdateBase receives the full 42-column list built above.
            return InsertOrUpdateBase();
        }

    }
}
