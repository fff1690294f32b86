/*
 * Maps rows of the COMMENT table to and from MComment objects through the NormalDAOBase helper.
 * The constructor binds the table name and a shared static column-definition list. Each public
 * method then fills the inherited _conditionList with column-name/value pairs taken from a key or
 * a row. It then immediately calls a parameterless base routine that runs the select, update,
 * insert, delete or upsert. The condition list is instance state rewritten on every call, so it
 * must be set right before its base call, and interleaved calls on one instance would replace each
 * other's list.
 */
using lanvaRen.DB.Model;
using System;
using System.Data;

using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// COMMENTのDB操作クラス
    /// </summary>
    public class CommentDAO : NormalDAOBase<MComment>
    {
        #region 変数宣言

        /// <summary>
        /// The constructor stores this value into TableName; unlike the column-name constants
        /// below, the table name is not public.
        /// </summary>
        private const string TABLE = "COMMENT";
        /// <summary>
        /// Key column: Select and Delete filter on this column alone, and in DefineParamList it is
        /// the only entry whose third argument is true.
        /// </summary>
        public const string COMMENT_ID = "COMMENT_ID";
        public const string COMMENT_NODE_ID = "COMMENT_NODE_ID";
        public const string PDF_ID = "PDF_ID";
        public const string COMMENT_TYPE = "COMMENT_TYPE";
        public const string PAGINATION = "PAGINATION";
        public const string COMMENT_TITLE = "COMMENT_TITLE";
        public const string COMMENT_COLOR = "COMMENT_COLOR";
        public const string LOCK_FLAG = "LOCK_FLAG";
        public const string COMMENT_CATEGORY = "COMMENT_CATEGORY";
        public const string COMMENT_SEVERITY_CATEGORY = "COMMENT_SEVERITY_CATEGORY";
        public const string REFERENCE_FLAG = "REFERENCE_FLAG";
        public const string OUTPUT_FLAG = "OUTPUT_FLAG";
        /// <summary>
        /// OPTIONAL_CATEGORY_1 is defined as a String in DefineParamList, while
        /// OPTIONAL_CATEGORY_2_1 through OPTIONAL_CATEGORY_2_10 are all defined as Boolean.
        /// </summary>
        public const string OPTIONAL_CATEGORY_1 = "OPTIONAL_CATEGORY_1";
        public const string OPTIONAL_CATEGORY_2_1 = "OPTIONAL_CATEGORY_2_1";
        public const string OPTIONAL_CATEGORY_2_2 = "OPTIONAL_CATEGORY_2_2";
        public const string OPTIONAL_CATEGORY_2_3 = "OPTIONAL_CATEGORY_2_3";
        public const string OPTIONAL_CATEGORY_2_4 = "OPTIONAL_CATEGORY_2_4";
        public const string OPTIONAL_CATEGORY_2_5 = "OPTIONAL_CATEGORY_2_5";
        public const string OPTIONAL_CATEGORY_2_6 = "OPTIONAL_CATEGORY_2_6";
        public const string OPTIONAL_CATEGORY_2_7 = "OPTIONAL_CATEGORY_2_7";
        public const string OPTIONAL_CATEGORY_2_8 = "OPTIONAL_CATEGORY_2_8";
        public const string OPTIONAL_CATEGORY_2_9 = "OPTIONAL_CATEGORY_2_9";
        public const string OPTIONAL_CATEGORY_2_10 = "OPTIONAL_CATEGORY_2_10";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>
        /// Defined as Binary in DefineParamList; Update, Insert and InsertOrUpdate each pass the
        /// row's current RowVersion value.
        /// </summary>
        public const  string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// Passed by Update, Insert and InsertOrUpdate; its DBDefine is the only one in
        /// DefineParamList given a fourth argument, which is true.
        /// </summary>
        public const string DELETE_FLAG = "DELETE_FLAG";

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess"></param>
        public CommentDAO(DBAccess dbAccess)  : base(dbAccess)
        {
            // The base calls below take no arguments, so the table name and definition list
            // assigned here are what they rely on; both must be set before any query method runs.
            this.TableName = TABLE;
            // DefineParamList is static readonly, so every CommentDAO instance shares the same
            // definition object, and C# initializes it before the first constructor body runs.
            this.DefineList = DefineParamList;
        }

        #endregion

        #region Select

        /// <summary>
        /// コメントテーブルから主キー指定で取得する
        /// </summary>
        /// <param name="commentId"></param>
        /// <returns></returns>
        public MComment Select(decimal? commentId)
        {
            // Only the key goes into the condition list; a null commentId is passed into the
            // condition unchanged.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, commentId)
            };

            // Reads the condition list just assigned; the DataTable it returns may hold zero, one
            // or several rows.
            DataTable dtbl = this.selectBase();

            MComment row = null;
            // With no match, row stays null and the caller must check for it; if several rows come
            // back, only the first is converted.
            if (dtbl.Rows.Count > 0)
            {
                row = this.ConvDataRow<MComment>(dtbl.Rows[0]);
            }
            return row;

        }

        #endregion

        #region Update

        /// <summary>
        /// 行オブジェクトから行情報を指定しテーブル情報に反映する
        /// </summary>
        /// <param name="row">行オブジェクト</param>
        /// <returns></returns>
        public int Update(MComment row)
        {
            // Passes all 29 table columns plus the inherited UPDATE_DATE, in the same order as
            // Insert and InsertOrUpdate. A column added to the table has to be added to all three
            // lists and to DefineParamList. Reading row.CommentId and the other properties means
            // row must not be null.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, row.CommentId),
                    new DBCondition(COMMENT_NODE_ID, row.CommentNodeId),
                    new DBCondition(PDF_ID, row.PdfId),
                    new DBCondition(COMMENT_TYPE, row.CommentType),
                    new DBCondition(PAGINATION, row.Pagination),
                    new DBCondition(COMMENT_TITLE, row.CommentTitle),
                    new DBCondition(COMMENT_COLOR, row.CommentColor),
                    new DBCondition(LOCK_FLAG, row.LockFlag),
                    new DBCondition(COMMENT_CATEGORY, row.CommentCategory),
                    new DBCondition(COMMENT_SEVERITY_CATEGORY, row.CommentSeverityCategory),
                    new DBCondition(REFERENCE_FLAG, row.ReferenceFlag),
                    new DBCondition(OUTPUT_FLAG, row.OutputFlag),
                    new DBCondition(OPTIONAL_CATEGORY_1, row.OptionalCategory1),
                    new DBCondition(OPTIONAL_CATEGORY_2_1, row.OptionalCategory21),
                    new DBCondition(OPTIONAL_CATEGORY_2_2, row.OptionalCategory22),
                    new DBCondition(OPTIONAL_CATEGORY_2_3, row.OptionalCategory23),
                    new DBCondition(OPTIONAL_CATEGORY_2_4, row.OptionalCategory24),
                    new DBCondition(OPTIONAL_CATEGORY_2_5, row.OptionalCategory25),
                    new DBCondition(OPTIONAL_CATEGORY_2_6, row.OptionalCategory26),
                    new DBCondition(OPTIONAL_CATEGORY_2_7, row.OptionalCategory27),
                    new DBCondition(OPTIONAL_CATEGORY_2_8, row.OptionalCategory28),
                    new DBCondition(OPTIONAL_CATEGORY_2_9, row.OptionalCategory29),
                    new DBCondition(OPTIONAL_CATEGORY_2_10, row.OptionalCategory210),
                    new DBCondition(CREATE_USER_ID, row.CreateUserId),
                    new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                    new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                    new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                    new DBCondition(ROW_VERSION, row.RowVersion),
                    new DBCondition(DELETE_FLAG, row.DeleteFlag),
                    //↑はテーブル項目
                    //↓は更新日指定用
                    new DBCondition(UPDATE_DATE, row.UpdateDate)
            };
            // Uses UpdateBaseForSelfUpdateDate, the routine paired with the explicit UPDATE_DATE
            // condition above, whereas CommentForSearchDAO.Update calls the plain UpdateBase. The
            // int it returns is handed back to the caller unchanged.
            return UpdateBaseForSelfUpdateDate();
        }

        #endregion

        #region Insert

        /// <summary> 
        /// 行オブジェクトから行情報を指定しテーブル情報に反映する
        /// </summary>
        /// <param name="row">行オブジェクト</param>
        /// <returns></returns>
        public int Insert(MComment row)
        {
            // Same 29 columns as Update, plus both UpdateDate and CreateDate taken from the
            // caller's MComment. UPDATE_DATE and CREATE_DATE are inherited names, not constants
            // declared in this class.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, row.CommentId),
                    new DBCondition(COMMENT_NODE_ID, row.CommentNodeId),
                    new DBCondition(PDF_ID, row.PdfId),
                    new DBCondition(COMMENT_TYPE, row.CommentType),
                    new DBCondition(PAGINATION, row.Pagination),
                    new DBCondition(COMMENT_TITLE, row.CommentTitle),
                    new DBCondition(COMMENT_COLOR, row.CommentColor),
                    new DBCondition(LOCK_FLAG, row.LockFlag),
                    new DBCondition(COMMENT_CATEGORY, row.CommentCategory),
                    new DBCondition(COMMENT_SEVERITY_CATEGORY, row.CommentSeverityCategory),
                    new DBCondition(REFERENCE_FLAG, row.ReferenceFlag),
                    new DBCondition(OUTPUT_FLAG, row.OutputFlag),
                    new DBCondition(OPTIONAL_CATEGORY_1, row.OptionalCategory1),
                    new DBCondition(OPTIONAL_CATEGORY_2_1, row.OptionalCategory21),
                    new DBCondition(OPTIONAL_CATEGORY_2_2, row.OptionalCategory22),
                    new DBCondition(OPTIONAL_CATEGORY_2_3, row.OptionalCategory23),
                    new DBCondition(OPTIONAL_CATEGORY_2_4, row.OptionalCategory24),
                    new DBCondition(OPTIONAL_CATEGORY_2_5, row.OptionalCategory25),
                    new DBCondition(OPTIONAL_CATEGORY_2_6, row.OptionalCategory26),
                    new DBCondition(OPTIONAL_CATEGORY_2_7, row.OptionalCategory27),
                    new DBCondition(OPTIONAL_CATEGORY_2_8, row.OptionalCategory28),
                    new DBCondition(OPTIONAL_CATEGORY_2_9, row.OptionalCategory29),
                    new DBCondition(OPTIONAL_CATEGORY_2_10, row.OptionalCategory210),
                    new DBCondition(CREATE_USER_ID, row.CreateUserId),
                    new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                    new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                    new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                    new DBCondition(ROW_VERSION, row.RowVersion),
                    new DBCondition(DELETE_FLAG, row.DeleteFlag),

                    //↓作成日・更新日はINSERT処理用の引数なのでほかとは帰順
                    new DBCondition(UPDATE_DATE, row.UpdateDate),
                    new DBCondition(CREATE_DATE, row.CreateDate)

            };

            // Calls InsertForComment rather than the InsertBase used by CommentForSearchDAO; only
            // this path receives the two date conditions.
            return InsertForComment();
        }

        #endregion

        #region Delete

        /// <summary>
        /// 対象テーブルの指定された行オブジェクトを削除する
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public int Delete(MComment row)
        {
            // Only the key is passed, so every other field of row is ignored; row itself must be
            // non-null because row.CommentId is read.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, row.CommentId)
            };
            return DeleteBase();

        }

        #endregion

        #region insertOrUpdate

        /// <summary>
        /// 指定した値を入力する
        /// その段で存在しない場合は、挿入を行う
        /// </summary>
        /// <param name="row">行オブジェクト</param>
        /// <returns></returns>
        public int InsertOrUpdate(MComment row)
        {
            // Same 29 columns as Update, but with neither UPDATE_DATE nor CREATE_DATE, so this
            // path hands InsertOrUpdateBase no date values from the row.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, row.CommentId),
                    new DBCondition(COMMENT_NODE_ID, row.CommentNodeId),
                    new DBCondition(PDF_ID, row.PdfId),
                    new DBCondition(COMMENT_TYPE, row.CommentType),
                    new DBCondition(PAGINATION, row.Pagination),
                    new DBCondition(COMMENT_TITLE, row.CommentTitle),
                    new DBCondition(COMMENT_COLOR, row.CommentColor),
                    new DBCondition(LOCK_FLAG, row.LockFlag),
                    new DBCondition(COMMENT_CATEGORY, row.CommentCategory),
                    new DBCondition(COMMENT_SEVERITY_CATEGORY, row.CommentSeverityCategory),
                    new DBCondition(REFERENCE_FLAG, row.ReferenceFlag),
                    new DBCondition(OUTPUT_FLAG, row.OutputFlag),
                    new DBCondition(OPTIONAL_CATEGORY_1, row.OptionalCategory1),
                    new DBCondition(OPTIONAL_CATEGORY_2_1, row.OptionalCategory21),
                    new DBCondition(OPTIONAL_CATEGORY_2_2, row.OptionalCategory22),
                    new DBCondition(OPTIONAL_CATEGORY_2_3, row.OptionalCategory23),
                    new DBCondition(OPTIONAL_CATEGORY_2_4, row.OptionalCategory24),
                    new DBCondition(OPTIONAL_CATEGORY_2_5, row.OptionalCategory25),
                    new DBCondition(OPTIONAL_CATEGORY_2_6, row.OptionalCategory26),
                    new DBCondition(OPTIONAL_CATEGORY_2_7, row.OptionalCategory27),
                    new DBCondition(OPTIONAL_CATEGORY_2_8, row.OptionalCategory28),
                    new DBCondition(OPTIONAL_CATEGORY_2_9, row.OptionalCategory29),
                    new DBCondition(OPTIONAL_CATEGORY_2_10, row.OptionalCategory210),
                    new DBCondition(CREATE_USER_ID, row.CreateUserId),
                    new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                    new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                    new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                    new DBCondition(ROW_VERSION, row.RowVersion),
                    new DBCondition(DELETE_FLAG, row.DeleteFlag)
            };
            return this.InsertOrUpdateBase();
        }

        #endregion

        #region DBDefineList （列定義、パラメーター用）

        // Default StringBool
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine(CREATE_DATE, DbType.DateTime2, false),
            new DBDefine(UPDATE_DATE, DbType.DateTime2, false),

            new DBDefine(COMMENT_ID, DbType.Decimal, true),
            new DBDefine(COMMENT_NODE_ID, DbType.String, false),
            new DBDefine(PDF_ID, DbType.Decimal, false),
            new DBDefine(COMMENT_TYPE, DbType.Decimal, false),
            new DBDefine(PAGINATION, DbType.Decimal, false),
            new DBDefine(COMMENT_TITLE, DbType.String, false),
            new DBDefine(COMMENT_COLOR, DbType.String, false),
            new DBDefine(LOCK_FLAG, DbType.Boolean, false),
            new DBDefine(COMMENT_CATEGORY, DbType.Decimal, false),
            new DBDefine(COMMENT_SEVERITY_CATEGORY, DbType.Decimal, false),
            new DBDefine(REFERENCE_FLAG, DbType.Boolean, false),
            new DBDefine(OUTPUT_FLAG, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_1, DbType.String, false),
            new DBDefine(OPTIONAL_CATEGORY_2_1, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_2, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_3, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_4, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_5, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_6, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_7, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_8, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_9, DbType.Boolean, false),
            new DBDefine(OPTIONAL_CATEGORY_2_10, DbType.Boolean, false),
            new DBDefine(CREATE_USER_ID, DbType.String, false),
            new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(UPDATE_USER_ID, DbType.String, false),
            new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(ROW_VERSION, DbType.Binary, false),

            new DBDefine(DELETE_FLAG, DbType.Boolean, false, true)
            );

        #endregion
    }
}
