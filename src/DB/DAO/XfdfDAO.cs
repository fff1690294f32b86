/*
 * Data access for the XFDF table, with rows mapped to MXfdf. Each public method loads the row's
 * values into the inherited _conditionList and then calls the matching base operation. Select and
 * Delete filter on COMMENT_ID alone, while Update, Insert and InsertOrUpdate supply every column
 * except CREATE_DATE and UPDATE_DATE, which the base statements name but do not bind from these
 * values. Update succeeds only when the row's ROW_VERSION matches the stored one, and Insert drops
 * ROW_VERSION. Because _conditionList is replaced on every call, two callers must not share one
 * instance at the same time.
 */
using lanvaRen.DB.Model;
using lanvaRen.DB.Extend.DataTable;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.Builder;
using System;
using lanvaRen.DB.Commons;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// XFDF
    /// </summary>
    public class XfdfDAO : NormalDAOBase<MXfdf>
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private const string TABLE = "XFDF";

        #region コラム名

        /// <summary>
        /// COMMENT_ID
        /// </summary>
        public const string COMMENT_ID = "COMMENT_ID";

        /// <summary>
        /// PDF_ID
        /// </summary>
        public const string PDF_ID = "PDF_ID";

        /// <summary>
        /// COMPRESSED_XFDF
        /// </summary>
        public const string COMPRESSED_XFDF = "COMPRESSED_XFDF";


        /// <summary>
        /// CREATE_USER_ID
        /// </summary>
        public const string CREATE_USER_ID = "CREATE_USER_ID";

        /// <summary>
        /// CREATE_FUNCTION_ID
        /// </summary>
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";

        /// <summary>
        /// UPDATE_USER_ID
        /// </summary>
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";

        /// <summary>
        /// UPDATE_FUNCTION_ID
        /// </summary>
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";

        /// <summary>
        /// ROW_VERSION
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";
        #endregion

        #region カラムの属性定義

        /// <summary>
        /// カラムの属性定義
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList()
        {

            new DBDefine(CREATE_DATE, DbType.DateTime2, false),
            new DBDefine(UPDATE_DATE, DbType.DateTime2, false),
            new DBDefine(COMMENT_ID, DbType.Decimal, true),
            new DBDefine(PDF_ID, DbType.Decimal, false),
            new DBDefine(COMPRESSED_XFDF, DbType.Binary, false),
            new DBDefine(CREATE_USER_ID, DbType.String, false),
            new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(UPDATE_USER_ID, DbType.String, false),
            new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(ROW_VERSION, DbType.Binary, false)
        };

        #endregion

        #region インスタンス

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XfdfDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // TableName and DefineList must be set before any operation, since every statement
            // builder reads them.
            this.TableName = TABLE;

            // The static definition list is shared by all instances: the base copies it before an
            // INSERT prunes columns, and the other paths only read it. COMMENT_ID is its only key,
            // so UPDATE filters on COMMENT_ID plus ROW_VERSION, and no column is marked as having
            // a database default.
            this.DefineList = DefineParamList;

        }

        #endregion

        #region 操作

        #region 検索

        /// <summary>
        /// 単一行の取得
        /// </summary>
        /// <param name="commentId">COMMENT_ID</param>
        /// <returns>データ行</returns>
        public MXfdf Select(decimal? commentId)
        {
            // バインド初期化
            this._conditionList = new DBConditionList
            {
                new DBCondition(COMMENT_ID, commentId)
            };

            // 問い合わせの実行
            DataTable dt = this.selectBase();

            // 返却値
            MXfdf ret = null;
            // The query has no row limit, so only the first returned row becomes the model, and an
            // empty result returns null.
            if (dt.Rows.Count > 0)
            {
                // モデルにコンバートして返却
                ret = this.ConvDataRow<MXfdf>(dt.Rows[0]);
            }

            // 返却
            return ret;
        }

        #endregion

        #region 更新

        /// <summary>
        /// 行の更新を行うAPIです。
        /// </summary>
        /// <param name="row">データ行</param>
        /// <returns>影響行数</returns>
        public int Update(MXfdf row)
        {
            // バインド初期化
            this._conditionList = new DBConditionList
            {
                new DBCondition(COMMENT_ID, row.CommentId),
                new DBCondition(PDF_ID, row.PdfId),
                new DBCondition(COMPRESSED_XFDF, row.CompressedXfdf),
                new DBCondition(CREATE_USER_ID, row.CreateUserId),
                new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                new DBCondition(ROW_VERSION, row.RowVersion)
            };
            // クエリ実行
            return this.UpdateBase();
        }
        #endregion

        #region 登録

        /// <summary>
        /// 行の登録を行うAPIです。
        /// </summary>
        /// <param name="row">データ行</param>
        /// <returns>影響行数</returns>
        public int Insert(MXfdf row)
        {
            // バインド初期化
            this._conditionList = new DBConditionList
            {
                new DBCondition(COMMENT_ID, row.CommentId),
                new DBCondition(PDF_ID, row.PdfId),
                new DBCondition(COMPRESSED_XFDF, row.CompressedXfdf),
                new DBCondition(CREATE_USER_ID, row.CreateUserId),
                new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                new DBCondition(ROW_VERSION, row.RowVersion)
            };
            // クエリ実行
            return this.InsertBase();
        }
        #endregion
        #region 削除

        /// <summary>
        /// 行の削除を行うAPIです。
        /// </summary>
        /// <param name="row">データ行</param>
        /// <returns>影響行数</returns>
        public int Delete(MXfdf row)
        {
            // バインド初期化
            this._conditionList = new DBConditionList
            {
                new DBCondition(COMMENT_ID, row.CommentId)
            };

            // クエリ実行
            return this.DeleteBase();
        }
        #endregion
        #region Insert or Update

        /// <summary>
        /// 行の登録か更新を行うAPIです。
        /// </summary>
        /// <param name="row">データ行</param>
        /// <returns>影響行数</returns>
        public int InsertOrUpdate(MXfdf row)
        {
            // バインド初期化
            this._conditionList = new DBConditionList
            {
                new DBCondition(COMMENT_ID, row.CommentId),
                new DBCondition(PDF_ID, row.PdfId),
                new DBCondition(COMPRESSED_XFDF, row.CompressedXfdf),
                new DBCondition(CREATE_USER_ID, row.CreateUserId),
                new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                new DBCondition(ROW_VERSION, row.RowVersion)
            };

            // クエリ実行
            return this.InsertOrUpdateBase();
        }
        #endregion

        #endregion
    }
}
