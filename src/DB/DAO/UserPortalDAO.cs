/*
 * Maps the USER_PORTAL table onto MUserPortal objects, with USER_ID and SCREEN_ID as the two
 * columns flagged true in the column list. Each method first builds a new condition list from the
 * caller's values, then hands it to the base class through the inherited _conditionList field,
 * then calls one base operation. Lookup and delete filter on the two flagged columns only. Update,
 * insert and upsert pass all eleven named columns in one fixed order.
 */
using System;
using System.Data;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO {
    /// <summary>
    /// USER_PORTALテーブルアクセスクラス
    /// </summary>
    public class UserPortalDAO : NormalDAOBase<MUserPortal> {
        /// <summary>
        /// Passed to the base class by the constructor. The column constants that follow are the
        /// exact names used in conditions, and each matches an entry in DefineParamList.
        /// </summary>
        private const string TABLE = "USER_PORTAL";
        /// <summary>
        /// 項目[USER_ID]
        /// </summary>
        public const string USER_ID ="USER_ID";
        /// <summary>
        /// 項目[SCREEN_ID]
        /// </summary>
        public const string SCREEN_ID ="SCREEN_ID";
        /// <summary>
        /// 項目[SORT_ITEM]
        /// </summary>
        public const string SORT_ITEM ="SORT_ITEM";
        /// <summary>
        /// 項目[ASC_DESC]
        /// </summary>
        public const string ASC_DESC ="ASC_DESC";
        /// <summary>
        /// 項目[DISPLAY_COUNT]
        /// </summary>
        public const string DISPLAY_COUNT ="DISPLAY_COUNT";
        /// <summary>
        /// 項目[COLS_INFORMATION]
        /// </summary>
        public const string COLS_INFORMATION ="COLS_INFORMATION";
        /// <summary>
        /// 項目[CREATE_USER_ID]
        /// </summary>
        public const string CREATE_USER_ID ="CREATE_USER_ID";
        /// <summary>
        /// 項目[CREATE_FUNCTION_ID]
        /// </summary>
        public const string CREATE_FUNCTION_ID ="CREATE_FUNCTION_ID";
        /// <summary>
        /// 項目[UPDATE_USER_ID]
        /// </summary>
        public const string UPDATE_USER_ID ="UPDATE_USER_ID";
        /// <summary>
        /// 項目[UPDATE_FUNCTION_ID]
        /// </summary>
        public const string UPDATE_FUNCTION_ID ="UPDATE_FUNCTION_ID";
        /// <summary>
        /// 項目[ROW_VERSION]
        /// </summary>
        public const string ROW_VERSION ="ROW_VERSION";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess"></param>
        public UserPortalDAO(DBAccess dbAccess) : base(dbAccess) {
            // Both settings are inherited and must be set before any base operation runs, which
            // the constructor guarantees.
            TableName = TABLE;
            // The static DefineParamList is initialized before any instance is built, so this
            // assignment never sees an empty field. Every UserPortalDAO uses the same list object.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SQL文を実行し、任意の値を返却する
        /// </summary>
        /// <param name="userId">USER_ID</param>
        /// <param name="screenId">SCREEN_ID</param>
        /// <returns>検索結果</returns>
        public MUserPortal Select(string userId , string screenId ) {
            // A fresh list per call means no condition from a previous Update or Delete on this
            // DAO leaks into the lookup.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( USER_ID , userId  ) );
            conds.Add(new DBCondition( SCREEN_ID , screenId  ) );
            // selectBase gets no arguments, so this field is the only way the two conditions reach
            // it.
            _conditionList = conds;
            DataTable dt = selectBase();

            // Left null when no row matches, and returned as null.
            MUserPortal row = null;
            // With several matching rows only row 0 is converted. For example, 3 rows give the
            // first one, and 0 rows give null.
            if (dt.Rows.Count > 0) {
                row = this.ConvDataRow<MUserPortal>(dt.Rows[0]);
            }
            return row;
        }
        /// <summary>
        /// USER_PORTALテーブルの全項目を指定してレコードを更新する
        /// </summary>
        /// <param name="row">更新対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Update(MUserPortal row) {
            // Sends all eleven named columns. CREATE_DATE and UPDATE_DATE exist in DefineParamList
            // but are never given a value by this class.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( USER_ID , row.UserId  ) );
            conds.Add(new DBCondition( SCREEN_ID , row.ScreenId  ) );
            conds.Add(new DBCondition( SORT_ITEM , row.SortItem ) );
            conds.Add(new DBCondition( ASC_DESC , row.AscDesc ) );
            // DISPLAY_COUNT is declared as DbType.Decimal in DefineParamList, and the model value
            // is passed through without any conversion here.
            conds.Add(new DBCondition( DISPLAY_COUNT , row.DisplayCount ) );
            conds.Add(new DBCondition( COLS_INFORMATION , row.ColsInformation ) );
            conds.Add(new DBCondition( CREATE_USER_ID , row.CreateUserId ) );
            conds.Add(new DBCondition( CREATE_FUNCTION_ID , row.CreateFunctionId ) );
            conds.Add(new DBCondition( UPDATE_USER_ID , row.UpdateUserId ) );
            conds.Add(new DBCondition( UPDATE_FUNCTION_ID , row.UpdateFunctionId ) );
            // RowVersion is copied from the row as given; this method never checks or sets it.
            conds.Add(new DBCondition( ROW_VERSION , row.RowVersion ) );
            _conditionList = conds;
            // The result of UpdateBase is returned as is, so a count of 0 reaches the caller
            // without an exception from this method.
            return UpdateBase();
        }
        /// <summary>
        /// USER_PORTALテーブルの全項目を指定して登録する
        /// </summary>
        /// <param name="row">登録対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Insert(MUserPortal row) {
            // Same eleven conditions in the same order as Update and InsertOrUpdate. Keep the
            // three methods aligned when a column is added.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( USER_ID , row.UserId  ) );
            conds.Add(new DBCondition( SCREEN_ID , row.ScreenId  ) );
            conds.Add(new DBCondition( SORT_ITEM , row.SortItem ) );
            conds.Add(new DBCondition( ASC_DESC , row.AscDesc ) );
            conds.Add(new DBCondition( DISPLAY_COUNT , row.DisplayCount ) );
            conds.Add(new DBCondition( COLS_INFORMATION , row.ColsInformation ) );
            conds.Add(new DBCondition( CREATE_USER_ID , row.CreateUserId ) );
            conds.Add(new DBCondition( CREATE_FUNCTION_ID , row.CreateFunctionId ) );
            conds.Add(new DBCondition( UPDATE_USER_ID , row.UpdateUserId ) );
            conds.Add(new DBCondition( UPDATE_FUNCTION_ID , row.UpdateFunctionId ) );
            conds.Add(new DBCondition( ROW_VERSION , row.RowVersion ) );
            _conditionList = conds;
            // No exception handling surrounds the insert, so a failing insert propagates to the
            // caller.
            return InsertBase();
        }
        /// <summary>
        /// USER_PORTALテーブルの主キー項目を指定してレコードを削除する
        /// </summary>
        /// <param name="row">削除対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Delete(MUserPortal row) {
            // Only USER_ID and SCREEN_ID are used, so a row object with just these two properties
            // set is enough for a delete.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( USER_ID , row.UserId  ) );
            conds.Add(new DBCondition( SCREEN_ID , row.ScreenId  ) );
            _conditionList = conds;
            return DeleteBase();
        }
        /// <summary>
        /// USER_PORTALテーブルの全項目を指定してレコードを登録、
        /// または存在していた場合、更新をする(Upsert処理)
        /// </summary>
        /// <param name="row">登録対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int InsertOrUpdate(MUserPortal row) {
            // Built the same way as Insert and Update; choosing between inserting and updating is
            // left to InsertOrUpdateBase.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( USER_ID , row.UserId  ) );
            conds.Add(new DBCondition( SCREEN_ID , row.ScreenId  ) );
            conds.Add(new DBCondition( SORT_ITEM , row.SortItem ) );
            conds.Add(new DBCondition( ASC_DESC , row.AscDesc ) );
            conds.Add(new DBCondition( DISPLAY_COUNT , row.DisplayCount ) );
            conds.Add(new DBCondition( COLS_INFORMATION , row.ColsInformation ) );
            conds.Add(new DBCondition( CREATE_USER_ID , row.CreateUserId ) );
            conds.Add(new DBCondition( CREATE_FUNCTION_ID , row.CreateFunctionId ) );
            conds.Add(new DBCondition( UPDATE_USER_ID , row.UpdateUserId ) );
            conds.Add(new DBCondition( UPDATE_FUNCTION_ID , row.UpdateFunctionId ) );
            conds.Add(new DBCondition( ROW_VERSION , row.RowVersion ) );
            _conditionList = conds;
            return InsertOrUpdateBase();
        }

        /// <summary>
        /// テーブルの項目定義
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
                new DBDefine("CREATE_DATE" , DbType.DateTime2 , false),
                new DBDefine("UPDATE_DATE" , DbType.DateTime2 , false),
                new DBDefine("USER_ID" , DbType.String , true),
                new DBDefine("SCREEN_ID" , DbType.String , true),
                new DBDefine("SORT_ITEM" , DbType.String , false),
                new DBDefine("ASC_DESC" , DbType.String , false),
                new DBDefine("DISPLAY_COUNT" , DbType.Decimal , false),
                new DBDefine("COLS_INFORMATION" , DbType.String , false),
                new DBDefine("CREATE_USER_ID" , DbType.String , false),
                new DBDefine("CREATE_FUNCTION_ID" , DbType.String , false),
                new DBDefine("UPDATE_USER_ID" , DbType.String , false),
                new DBDefine("UPDATE_FUNCTION_ID" , DbType.String , false),
                new DBDefine("ROW_VERSION" , DbType.Binary , false)
        );
    }
}
