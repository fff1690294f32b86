/*
 * Reads and writes rows of the LATEST_REVIEW table, whose key is REVIEW_ID and ECTD_NUMBER. It
 * follows the same pattern as the other DAOs: the constructor fixes TableName and DefineList, and
 * each operation builds a new DBConditionList and assigns it to the inherited _conditionList
 * before calling the matching base method. Select and Delete send only the two key conditions,
 * while Update, Insert and InsertOrUpdate send all ten columns taken from the model. Since the
 * field is shared by every operation on the instance, calls on one instance should not overlap.
 */
using lanvaRen.DB.Model;
using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO.DB;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// The generic argument is the model that Select returns and that the write methods take as
    /// row.
    /// </summary>
    public class LatestReviewDAO : NormalDAOBase<MLatestReview>
    {
        //テーブル名
        private const string TABLE = "LATEST_REVIEW";

        //カラム名
        public const string REVIEW_ID = "REVIEW_ID";                //REVIEW_ID
        /// <summary>
        /// ECTD_NUMBER is the second key column. The same name also appears in the
        /// keyword-definition and submission DAOs.
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";               //ECTD_NUMBER
        /// <summary>
        /// SUBMISSION_ID is a non-key string column here, whereas LatestSubmissionDAO treats it as
        /// part of its key.
        /// </summary>
        public const string SUBMISSION_ID = "SUBMISSION_ID";             //SUBMISSION_ID
        public const string STATUS_CODE = "STATUS_CODE";               //STATUS_CODE
        /// <summary>
        /// LATEST_SEQUENCE_NUMBER is declared as DbType.Decimal in DefineParamList.
        /// </summary>
        public const string LATEST_SEQUENCE_NUMBER = "LATEST_SEQUENCE_NUMBER";   //LATEST_SEQUENCE_NUMBER
        public const string CREATE_USER_ID = "CREATE_USER_ID";              //CREATE_USER_ID
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";          //CREATE_FUNCTION_ID
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";              //UPDATE_USER_ID
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";          //UPDATE_FUNCTION_ID
        /// <summary>
        /// ROW_VERSION is DbType.Binary and is sent by the three full-row write methods only.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";                //ROW_VERSION

        /// <summary>
        /// パラメータ定義情報
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]{
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("REVIEW_ID", DbType.String, true),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("SUBMISSION_ID", DbType.String, false),
            new DBDefine("STATUS_CODE", DbType.String, false),
            new DBDefine("LATEST_SEQUENCE_NUMBER", DbType.Decimal, false),
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("ROW_VERSION", DbType.Binary, false),
        });

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess">DBアクセス</param>
        public LatestReviewDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // These inherited properties must be set before any operation, since no method here
            // passes a table name or column definitions itself.
            TableName = TABLE;
            // DefineParamList is a static list shared by every instance. Its true flags sit on
            // REVIEW_ID and ECTD_NUMBER, the two columns used for lookup and delete.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// 検索処理（プライマリキー指定）
        /// </summary>
        /// <param name="reviewId">REVIEW_ID</param>
        /// <param name="ectdNumber">ECTD_NUMBER</param>
        /// <returns>検索結果データモデル</returns>
        public MLatestReview Select(string reviewId, string ectdNumber)
        {

            //検索条件をセット
            DBConditionList conditions = new DBConditionList();
            // The key is added in the order REVIEW_ID, then ECTD_NUMBER, and neither argument is
            // checked for null or empty.
            conditions.Add(new DBCondition(REVIEW_ID, reviewId));
            conditions.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            // The conditions are stored before selectBase runs; without this, the lookup would see
            // whatever list the previous call on this instance left.
            _conditionList = conditions;

            //検索
            DataTable ret = selectBase();

            //NoFound判断
            MLatestReview model = null;
            // No matching row leaves model null, which is the not-found signal for callers.
            if (ret.Rows.Count > 0)
            {
                // When several rows come back, only the first is converted and returned.
                model = this.ConvDataRow<MLatestReview>(ret.Rows[0]);
            }
            //結果返却
            return model;
        }

        /// <summary>
        /// 更新処理（プライマリキー指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>更新件数</returns>
        public int Update(MLatestReview row)
        {
            //更新条件をセット
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            // Row must not be null, because its properties are read directly. The two key values
            // come first, followed by eight non-key values.
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            // The non-key order matches DefineParamList: SUBMISSION_ID, STATUS_CODE,
            // LATEST_SEQUENCE_NUMBER, the four audit user and function IDs, then ROW_VERSION.
            conditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            // The new list replaces any earlier one, so a key-only list left by Select or Delete
            // does not reach UpdateBase.
            _conditionList = conditions;

            // The returned value is documented as the number of rows updated, so 0 means no row
            // was written.
            return UpdateBase();
        }

        /// <summary>
        /// 登録処理（すべてのカラムを指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>挿入件数</returns>
        public int Insert(MLatestReview row)
        {
            // This builds the same ten conditions as Update; keep the three full-row methods in
            // step when columns change.
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            conditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditions;

            // The result of InsertBase, documented as the inserted-row count, is returned
            // unchanged.
            return InsertBase();
        }

        /// <summary>
        /// 削除処理（プライマリキー指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>削除件数</returns>
        public int Delete(MLatestReview row)
        {
            //検索条件をセット
            DBConditionList conditions = new DBConditionList();

            // Only REVIEW_ID and ECTD_NUMBER are passed, so the rest of row's values are not sent
            // to DeleteBase.
            conditions.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList = conditions;


            // The result is documented as the number of rows deleted.
            return DeleteBase();

        }
        /// <summary>
        /// プライマリーキー指定の存在チェック有無での登録処理
        /// </summary>
        public int InsertOrUpdate(MLatestReview row)
        {
            //検索条件をセット
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            // This builds the same ten-condition list as Insert and Update; the choice between
            // inserting and updating is made in InsertOrUpdateBase.
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            conditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditions;

            // The integer from InsertOrUpdateBase is returned without change.
            return InsertOrUpdateBase();
        }

    }
}
