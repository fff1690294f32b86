/*
 * Reads and writes rows of the LATEST_SUBMISSION table, whose key is SUBMISSION_ID and
 * ECTD_NUMBER. Each public method assembles a DBConditionList, places it in the inherited
 * _conditionList field, and then hands off to a base method that takes no arguments. This means
 * the field must be assigned before that call, and each call replaces what the previous one
 * stored. Key-only lists serve the lookup and delete, and full eleven-column lists serve update,
 * insert and insert-or-update. The table name and the column type list are supplied once in the
 * constructor.
 */
using lanvaRen.DB.Model;
using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO.DB;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// The generic argument is the type that ConvDataRow produces in Select and that the write
    /// methods read their values from.
    /// </summary>
    public class LatestSubmissionDAO : NormalDAOBase<MLatestSubmission>
    {
        //テーブル名
        private const string TABLE = "LATEST_SUBMISSION";

        //カラム名
        public const string SUBMISSION_ID = "SUBMISSION_ID";             //SUBMISSION_ID
        /// <summary>
        /// Here ECTD_NUMBER is the second key column, after SUBMISSION_ID.
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";               //ECTD_NUMBER
        /// <summary>
        /// APPLICATION_ID is a non-key string column in this table, as it is in
        /// LATEST_KEYWORD_DEFINITION.
        /// </summary>
        public const string APPLICATION_ID = "APPLICATION_ID";            //APPLICATION_ID
        public const string CODE = "CODE";                    //CODE
        public const string CODE_SYSTEM = "CODE_SYSTEM";             //CODE_SYSTEM
        /// <summary>
        /// LATEST_SEQUENCE_NUMBER is the only constant here mapped to DbType.Decimal.
        /// </summary>
        public const string LATEST_SEQUENCE_NUMBER = "LATEST_SEQUENCE_NUMBER";   //LATEST_SEQUENCE_NUMBER
        public const string CREATE_USER_ID = "CREATE_USER_ID";              //CREATE_USER_ID
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";          //CREATE_FUNCTION_ID
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";              //UPDATE_USER_ID
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";          //UPDATE_FUNCTION_ID
        /// <summary>
        /// ROW_VERSION is mapped to DbType.Binary and is sent only by the full-row write methods.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";                //ROW_VERSION

        /// <summary>
        /// パラメータ定義情報
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]{
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("SUBMISSION_ID", DbType.String, true),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("APPLICATION_ID", DbType.String, false),
            new DBDefine("CODE", DbType.String, false),
            new DBDefine("CODE_SYSTEM", DbType.String, false),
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
        public LatestSubmissionDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Both properties are set here because no operation below passes a table name or
            // column types on its own.
            TableName = TABLE;
            // The static DefineParamList is shared across instances. Its true flags mark
            // SUBMISSION_ID and ECTD_NUMBER, the pair that Select and Delete filter on.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// 検索処理（プライマリキー指定）
        /// </summary>
        /// <param name="submissionId">SUBMISSION_ID</param>
        /// <param name="ectdNumber">ECTD_NUMBER</param>
        /// <returns>検索結果データモデル</returns>
        public MLatestSubmission Select(string submissionId, string ectdNumber)
        {

            //検索条件をセット
            DBConditionList conditions = new DBConditionList();
            // SUBMISSION_ID goes first and ECTD_NUMBER second, and neither argument is checked
            // before being added.
            conditions.Add(new DBCondition(SUBMISSION_ID, submissionId));
            conditions.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            // Storing the list before selectBase makes the lookup use these conditions instead of
            // those from an earlier call.
            _conditionList = conditions;

            //検索
            DataTable ret = selectBase();

            //NoFound判断
            MLatestSubmission model = null;
            // An empty result leaves model null, so a missing key returns null rather than
            // throwing here.
            if (ret.Rows.Count > 0)
            {
                // Only the first returned row is converted; any others are dropped.
                model = this.ConvDataRow<MLatestSubmission>(ret.Rows[0]);
            }
            //結果返却
            return model;
        }

        /// <summary>
        /// 更新処理（プライマリキー指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>更新件数</returns>
        public int Update(MLatestSubmission row)
        {
            //更新条件をセット
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            // Row must be non-null. The two key values are added first, then nine non-key values
            // straight from its properties.
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            // The non-key order follows DefineParamList: APPLICATION_ID, CODE, CODE_SYSTEM,
            // LATEST_SEQUENCE_NUMBER, the four audit IDs, then ROW_VERSION.
            conditions.Add(new DBCondition(CODE, row.Code));
            conditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            // Overwriting the field keeps a key-only list left by Select or Delete from reaching
            // UpdateBase.
            _conditionList = conditions;

            // The returned value is documented as the count of rows updated, so 0 means nothing
            // matched.
            return UpdateBase();
        }

        /// <summary>
        /// 登録処理（すべてのカラムを指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>挿入件数</returns>
        public int Insert(MLatestSubmission row)
        {
            // This builds the same eleven conditions as Update (two key and nine non-key). Adding
            // a column means editing this method, Update and InsertOrUpdate together.
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            conditions.Add(new DBCondition(CODE, row.Code));
            conditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditions;

            // The result of InsertBase, documented as the inserted-row count, is returned as is.
            return InsertBase();
        }

        /// <summary>
        /// 削除処理（プライマリキー指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>削除件数</returns>
        public int Delete(MLatestSubmission row)
        {
            //検索条件をセット
            DBConditionList conditions = new DBConditionList();

            // Only the key pair is passed, so the other properties of row are not given to
            // DeleteBase.
            conditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList = conditions;


            // The count is documented as the number of rows deleted.
            return DeleteBase();

        }
        /// <summary>
        /// プライマリーキー指定の存在チェック有無での登録処理
        /// </summary>
        public int InsertOrUpdate(MLatestSubmission row)
        {
            //検索条件をセット
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            // This uses the same eleven-condition list as Insert and Update; InsertOrUpdateBase
            // decides which of the two to perform.
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            conditions.Add(new DBCondition(CODE, row.Code));
            conditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditions;

            // The integer from InsertOrUpdateBase is returned unchanged to the caller.
            return InsertOrUpdateBase();
        }

    }
}
