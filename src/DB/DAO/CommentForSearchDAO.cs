/*
 * Maps rows of the COMMENT_FOR_SEARCH table to and from MCommentForSearch objects, keyed by a
 * decimal COMMENT_ID like the COMMENT table handled by CommentDAO. It follows the same pattern:
 * the constructor binds the table name and a shared static definition list. Each method fills the
 * inherited _conditionList and then calls a parameterless base routine. Unlike CommentDAO, it
 * passes no date conditions, calls the plain UpdateBase and InsertBase, and its definition list
 * has no DELETE_FLAG column.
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
    /// COMMENT for SearchのDB操作クラス
    /// </summary>
    public class CommentForSearchDAO : NormalDAOBase<MCommentForSearch>
    {
        #region 変数宣言

        /// <summary>
        /// The constructor stores this value into TableName; it is private while the column names
        /// are public.
        /// </summary>
        private const string TABLE = "COMMENT_FOR_SEARCH";
        /// <summary>
        /// Key column: Select and Delete filter on it alone, and in DefineParamList it is the only
        /// definition whose third argument is true.
        /// </summary>
        public const string COMMENT_ID = "COMMENT_ID";
        /// <summary>
        /// The column shares the table's name; DefineParamList defines it as a String.
        /// </summary>
        public const string COMMENT_FOR_SEARCH = "COMMENT_FOR_SEARCH";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const  string ROW_VERSION = "ROW_VERSION";

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess"></param>
        public CommentForSearchDAO(DBAccess dbAccess)  : base(dbAccess)
        {
            this.TableName = TABLE;
            // DefineParamList is a static list shared by every instance and initialized before the
            // first constructor body runs.
            this.DefineList = DefineParamList;
        }

        #endregion

        #region Select

        /// <summary>
        /// コメントサーチテーブルから主キー指定で取得する
        /// </summary>
        /// <param name="commentId"></param>
        /// <returns></returns>
        public MCommentForSearch Select(decimal? commentId)
        {
            // A single key condition; a null commentId goes into it unchanged.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, commentId)
            };

            DataTable dtbl = this.selectBase();

            MCommentForSearch row = null;
            // Returns null when no row matches; if several rows come back, only the first is
            // converted.
            if (dtbl.Rows.Count > 0)
            {
                row = this.ConvDataRow<MCommentForSearch>(dtbl.Rows[0]);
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
        public int Update(MCommentForSearch row)
        {
            // All seven columns are passed, with no UPDATE_DATE or CREATE_DATE, even though both
            // appear in DefineParamList.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, row.CommentId),
                    new DBCondition(COMMENT_FOR_SEARCH, row.CommentForSearch),
                    new DBCondition(CREATE_USER_ID, row.CreateUserId),
                    new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                    new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                    new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                    new DBCondition(ROW_VERSION, row.RowVersion)
            };
            // Calls the plain UpdateBase, not the UpdateBaseForSelfUpdateDate variant that
            // CommentDAO.Update uses.
            return this.UpdateBase();
        }

        #endregion

        #region Insert

        /// <summary> 
        /// 行オブジェクトから行情報を指定しテーブル情報に反映する
        /// </summary>
        /// <param name="row">行オブジェクト</param>
        /// <returns></returns>
        public int Insert(MCommentForSearch row)
        {
            // Same seven columns as Update; InsertBase receives no creation or update date from
            // this method.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, row.CommentId),
                    new DBCondition(COMMENT_FOR_SEARCH, row.CommentForSearch),
                    new DBCondition(CREATE_USER_ID, row.CreateUserId),
                    new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                    new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                    new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                    new DBCondition(ROW_VERSION, row.RowVersion)
            };

            return this.InsertBase();
        }

        #endregion

        #region Delete

        /// <summary>
        /// 対象テーブルの指定された行オブジェクトを削除する
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public int Delete(MCommentForSearch row)
        {
            // Only COMMENT_ID is used; row must be non-null because its key is read.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, row.CommentId)
            };
            return this.DeleteBase();

        }

        #endregion

        #region insertOrUpdate

        /// <summary>
        /// 指定した値を入力する
        /// その段で存在しない場合は、挿入を行う
        /// </summary>
        /// <param name="row">行オブジェクト</param>
        /// <returns></returns>
        public int InsertOrUpdate(MCommentForSearch row)
        {
            // The list is identical to those in Update and Insert, so a new column has to be added
            // to all three and to DefineParamList.
            this._conditionList = new DBConditionList {
                    new DBCondition(COMMENT_ID, row.CommentId),
                    new DBCondition(COMMENT_FOR_SEARCH, row.CommentForSearch),
                    new DBCondition(CREATE_USER_ID, row.CreateUserId),
                    new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
                    new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
                    new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
                    new DBCondition(ROW_VERSION, row.RowVersion)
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
            new DBDefine(COMMENT_FOR_SEARCH, DbType.String, false),
            new DBDefine(CREATE_USER_ID, DbType.String, false),
            new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(UPDATE_USER_ID, DbType.String, false),
            new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(ROW_VERSION, DbType.Binary, false)

            );

        #endregion
    }
}
