/*
 * Maps rows of the CV table, which are identified by CV_ID alone, to MCv objects. It follows the
 * same pattern as CvCodeDAO. The constructor gives NormalDAOBase the table name and a static
 * column definition list. Each public method fills a DBConditionList, stores it in the inherited
 * _conditionList field and then calls one base operation. Select and Delete pass only CV_ID, while
 * Update, Insert and InsertOrUpdate pass the same fifteen columns. Because every call replaces the
 * shared _conditionList field, two calls that overlap on one instance would overwrite each other's
 * conditions.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// CV
    /// </summary>
    public class CvDAO : NormalDAOBase<MCv>
    {
        /// <summary>
        /// DAO対象テーブル名
        /// </summary>
        private const string TABLE = "CV";


        #region フィールド名一覧
        /// <summary>CV_ID</summary>
		public const string CV_ID = "CV_ID";
        /// <summary>OID</summary>
		public const string OID = "OID";
        /// <summary>CV_CATEGORY</summary>
		public const string CV_CATEGORY = "CV_CATEGORY";
        /// <summary>CODE_SYSTEM_NAME</summary>
		public const string CODE_SYSTEM_NAME = "CODE_SYSTEM_NAME";
        /// <summary>GENERICODE_VERSION</summary>
		public const string GENERICODE_VERSION = "GENERICODE_VERSION";
        /// <summary>REMARKS</summary>
		public const string REMARKS = "REMARKS";
        /// <summary>CV_TYPE</summary>
		public const string CV_TYPE = "CV_TYPE";
        /// <summary>KEYWORD_TYPE_1</summary>
		public const string KEYWORD_TYPE_1 = "KEYWORD_TYPE_1";
        /// <summary>EFFECTIVE_START_DATE</summary>
		public const string EFFECTIVE_START_DATE = "EFFECTIVE_START_DATE";
        /// <summary>EFFECTIVE_END_DATE</summary>
		public const string EFFECTIVE_END_DATE = "EFFECTIVE_END_DATE";
        /// <summary>CREATE_USER_ID</summary>
		public const string CREATE_USER_ID = "CREATE_USER_ID";
        /// <summary>CREATE_FUNCTION_ID</summary>
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        /// <summary>UPDATE_USER_ID</summary>
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        /// <summary>UPDATE_FUNCTION_ID</summary>
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>ROW_VERSION</summary>
		public const string ROW_VERSION = "ROW_VERSION";
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess"></param>
        public CvDAO(DBAccess dbAccess) : base(dbAccess)
        {
            TableName = TABLE;
            // DefineParamList is declared below the constructor, but as a static field it is
            // initialised before any instance exists, so DefineList is never given an unset value.
            // CV_ID is the only definition flagged true, which matches the single condition used
            // by Select and Delete. CREATE_DATE and UPDATE_DATE are defined, but no method here
            // supplies them.
            DefineList = DefineParamList;
        }


        /// <summary>
        /// DAO定義
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
        {
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine(CV_ID, DbType.Decimal, true),
            new DBDefine(OID, DbType.String, false),
            new DBDefine(CV_CATEGORY, DbType.Decimal, false),
            new DBDefine(CODE_SYSTEM_NAME, DbType.String, false),
            new DBDefine(GENERICODE_VERSION, DbType.Decimal, false),
            new DBDefine(REMARKS, DbType.String, false),
            new DBDefine(CV_TYPE, DbType.Decimal, false),
            new DBDefine(KEYWORD_TYPE_1, DbType.String, false),
            new DBDefine(EFFECTIVE_START_DATE, DbType.DateTime2, false),
            new DBDefine(EFFECTIVE_END_DATE, DbType.DateTime2, false),
            new DBDefine(CREATE_USER_ID, DbType.String, false),
            new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(UPDATE_USER_ID, DbType.String, false),
            new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(ROW_VERSION, DbType.Binary, false)
        });

        /// <summary>
        /// 検索
        /// </summary>
        /// <returns name="返却したMCvデータ"></returns>
        public MCv Select(decimal? cvId)
        {
            DBConditionList listParam = new DBConditionList();
            // The cvId is added even when it is null. CV_ID is defined as Decimal, which matches
            // the decimal? parameter.
            listParam.Add(new DBCondition(CV_ID, cvId ));


            // The assignment must come before selectBase, and it discards whatever list an earlier
            // call left in the shared field.
            _conditionList = listParam;

            DataTable returnData = selectBase();

            MCv retMCv = null;
            // Only the first returned row is converted. With no match, for example Select(99)
            // where no CV_ID 99 exists, the method returns null, so callers have to check the
            // result before using it.
            if (returnData.Rows.Count > 0)
            {
                retMCv = ConvDataRow<MCv>(returnData.Rows[0]);
            }
            return retMCv;

        }

        /// <summary>
        /// 更新
        /// テーブルのＰＫが条件になります。
        /// </summary>
        /// <param name="row">更新対象行</param>
        /// <returns>影響を受けた行数</returns>
        public int Update(MCv row)
        {
            // All fifteen columns are sent, CV_ID included, and each value is taken from the row
            // as it stands. Adding a column means changing this list, the lists in Insert and
            // InsertOrUpdate, and DefineParamList together.
            DBConditionList listParam = new DBConditionList();
            listParam.Add(new DBCondition(CV_ID, row.CvId));
            listParam.Add(new DBCondition(OID, row.Oid));
            // CV_CATEGORY, GENERICODE_VERSION and CV_TYPE are defined as Decimal, while OID,
            // CODE_SYSTEM_NAME, REMARKS and KEYWORD_TYPE_1 are defined as String.
            listParam.Add(new DBCondition(CV_CATEGORY, row.CvCategory));
            listParam.Add(new DBCondition(CODE_SYSTEM_NAME, row.CodeSystemName));
            listParam.Add(new DBCondition(GENERICODE_VERSION, row.GenericodeVersion));
            listParam.Add(new DBCondition(REMARKS, row.Remarks));
            listParam.Add(new DBCondition(CV_TYPE, row.CvType));
            listParam.Add(new DBCondition(KEYWORD_TYPE_1, row.KeywordType1));
            // Both effective dates are defined as DateTime2 and are passed exactly as the row
            // holds them; nothing here compares the start date with the end date.
            listParam.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            listParam.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            listParam.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            listParam.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            listParam.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            listParam.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // ROW_VERSION is defined as Binary, and the row's RowVersion value is forwarded
            // unchanged.
            listParam.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = listParam;
            return UpdateBase();
        }

        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="row">登録する行データ</param>
        /// <returns>影響を受けた行数</returns>
        public int Insert(MCv row)
        {
            // Builds the same fifteen-entry list as Update, in the same order; only the base call
            // differs.
            DBConditionList listParam = new DBConditionList();
            listParam.Add(new DBCondition(CV_ID, row.CvId));
            listParam.Add(new DBCondition(OID, row.Oid));
            listParam.Add(new DBCondition(CV_CATEGORY, row.CvCategory));
            listParam.Add(new DBCondition(CODE_SYSTEM_NAME, row.CodeSystemName));
            listParam.Add(new DBCondition(GENERICODE_VERSION, row.GenericodeVersion));
            listParam.Add(new DBCondition(REMARKS, row.Remarks));
            listParam.Add(new DBCondition(CV_TYPE, row.CvType));
            listParam.Add(new DBCondition(KEYWORD_TYPE_1, row.KeywordType1));
            listParam.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            listParam.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            listParam.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            listParam.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            listParam.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            listParam.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // ROW_VERSION is sent from the row here as well, just as it is in Update and
            // InsertOrUpdate.
            listParam.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = listParam;
            return InsertBase();
        }

        /// <summary>
        /// 削除
        /// テーブルのＰＫが条件になります。
        /// </summary>
        /// <param name="row">削除対象行</param>
        /// <returns>影響を受けた行数</returns>
        public int Delete(MCv row)
        {
            DBConditionList listParam = new DBConditionList();
            // Only CV_ID is sent. For a row with CvId 7 and any OID or remarks, the list holds the
            // single condition CV_ID 7, and every other field of the row is ignored.
            listParam.Add(new DBCondition(CV_ID, row.CvId ));

            // As in every other method, the list has to be stored in the shared field before the
            // base call is made.
            this._conditionList = listParam;
            return DeleteBase();
        }



        /// <summary>
        /// 登録または更新（キー項目によって登録と更新を判断します。）
        /// </summary>
        /// <param name="row">登録する行データ</param>
        /// <returns>影響を受けた行数</returns>
        public int InsertOrUpdate(MCv row)
        {
            // Builds the same fifteen-entry list as Insert and Update, and InsertOrUpdateBase
            // decides whether to insert or to update.
            DBConditionList listParam = new DBConditionList();
            listParam.Add(new DBCondition(CV_ID, row.CvId));
            listParam.Add(new DBCondition(OID, row.Oid));
            listParam.Add(new DBCondition(CV_CATEGORY, row.CvCategory));
            listParam.Add(new DBCondition(CODE_SYSTEM_NAME, row.CodeSystemName));
            listParam.Add(new DBCondition(GENERICODE_VERSION, row.GenericodeVersion));
            listParam.Add(new DBCondition(REMARKS, row.Remarks));
            listParam.Add(new DBCondition(CV_TYPE, row.CvType));
            listParam.Add(new DBCondition(KEYWORD_TYPE_1, row.KeywordType1));
            listParam.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            listParam.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            listParam.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            listParam.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            listParam.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            listParam.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            listParam.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = listParam;
            return InsertOrUpdateBase();
        }

    }
}
