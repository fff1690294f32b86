/*
 * Gives access to the VALIDATION_EXCLUSION table as MValidationExclusion objects. ECTD_NUMBER is
 * the single column flagged true in the column list and the only filter used by Select and Delete.
 * Every method fills a new DBConditionList, stores it in the inherited _conditionList field and
 * then calls one NormalDAOBase operation. That field is the only channel to the base call, so it
 * must be set immediately before it.
 */
using System;
using System.Data;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO {
    /// <summary>
    /// VALIDATION_EXCLUSIONテーブルアクセスクラス
    /// </summary>
    public class ValidationExclusionDAO : NormalDAOBase<MValidationExclusion> {
        /// <summary>
        /// Table name passed to the base class in the constructor. The constants below are the
        /// condition names, each equal to an entry in DefineParamList.
        /// </summary>
        private const string TABLE = "VALIDATION_EXCLUSION";
        /// <summary>
        /// 項目[ECTD_NUMBER]
        /// </summary>
        public const string ECTD_NUMBER ="ECTD_NUMBER";
        /// <summary>
        /// 項目[IMPORT_CATEGORY]
        /// </summary>
        public const string IMPORT_CATEGORY ="IMPORT_CATEGORY";
        /// <summary>
        /// 項目[VALIDATION_EXECUTION_FLAG]
        /// </summary>
        public const string VALIDATION_EXECUTION_FLAG ="VALIDATION_EXECUTION_FLAG";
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
        public ValidationExclusionDAO(DBAccess dbAccess) : base(dbAccess) {
            // Inherited setting; every later base call on this instance works against this table.
            TableName = TABLE;
            // The static list is built before the first instance exists and is shared by all
            // instances. Of its entries, VALIDATION_EXECUTION_FLAG is the only one given a fourth
            // constructor argument.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SQL文を実行し、任意の値を返却する
        /// </summary>
        /// <param name="ectdNumber">ECTD_NUMBER</param>
        /// <returns>検索結果</returns>
        public MValidationExclusion Select(string ectdNumber ) {
            // A new list each time, so earlier conditions on this DAO never mix into the lookup.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , ectdNumber  ) );
            // The single ECTD_NUMBER condition reaches selectBase only through this field.
            _conditionList = conds;
            DataTable dt = selectBase();

            // Stays null when nothing matches, so callers must handle a null result.
            MValidationExclusion row = null;
            // Only row 0 is converted: two matching rows give the first, zero rows give null.
            if (dt.Rows.Count > 0) {
                row = this.ConvDataRow<MValidationExclusion>(dt.Rows[0]);
            }
            return row;
        }
        /// <summary>
        /// VALIDATION_EXCLUSIONテーブルの全項目を指定してレコードを更新する
        /// </summary>
        /// <param name="row">更新対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Update(MValidationExclusion row) {
            // All eight named columns are sent, the key included. CREATE_DATE and UPDATE_DATE are
            // defined in DefineParamList but receive no value from this class.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , row.EctdNumber  ) );
            conds.Add(new DBCondition( IMPORT_CATEGORY , row.ImportCategory ) );
            // VALIDATION_EXECUTION_FLAG is declared as DbType.Boolean in DefineParamList, and the
            // model value goes through unchanged.
            conds.Add(new DBCondition( VALIDATION_EXECUTION_FLAG , row.ValidationExecutionFlag ) );
            conds.Add(new DBCondition( CREATE_USER_ID , row.CreateUserId ) );
            conds.Add(new DBCondition( CREATE_FUNCTION_ID , row.CreateFunctionId ) );
            conds.Add(new DBCondition( UPDATE_USER_ID , row.UpdateUserId ) );
            conds.Add(new DBCondition( UPDATE_FUNCTION_ID , row.UpdateFunctionId ) );
            // RowVersion is passed from the row exactly as held; this method neither checks nor
            // updates it.
            conds.Add(new DBCondition( ROW_VERSION , row.RowVersion ) );
            _conditionList = conds;
            // The count from UpdateBase is returned unchanged, so 0 reaches the caller as a plain
            // value.
            return UpdateBase();
        }
        /// <summary>
        /// VALIDATION_EXCLUSIONテーブルの全項目を指定して登録する
        /// </summary>
        /// <param name="row">登録対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Insert(MValidationExclusion row) {
            // Same eight conditions in the same order as Update and InsertOrUpdate. A new column
            // needs a line in all three.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , row.EctdNumber  ) );
            conds.Add(new DBCondition( IMPORT_CATEGORY , row.ImportCategory ) );
            conds.Add(new DBCondition( VALIDATION_EXECUTION_FLAG , row.ValidationExecutionFlag ) );
            conds.Add(new DBCondition( CREATE_USER_ID , row.CreateUserId ) );
            conds.Add(new DBCondition( CREATE_FUNCTION_ID , row.CreateFunctionId ) );
            conds.Add(new DBCondition( UPDATE_USER_ID , row.UpdateUserId ) );
            conds.Add(new DBCondition( UPDATE_FUNCTION_ID , row.UpdateFunctionId ) );
            conds.Add(new DBCondition( ROW_VERSION , row.RowVersion ) );
            _conditionList = conds;
            // No exception handling here, so any failure raised by InsertBase reaches the caller.
            return InsertBase();
        }
        /// <summary>
        /// VALIDATION_EXCLUSIONテーブルの主キー項目を指定してレコードを削除する
        /// </summary>
        /// <param name="row">削除対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Delete(MValidationExclusion row) {
            var conds = new DBConditionList();
            // ECTD_NUMBER alone decides what is deleted; all other properties of row are ignored.
            conds.Add(new DBCondition( ECTD_NUMBER , row.EctdNumber  ) );
            _conditionList = conds;
            return DeleteBase();
        }
        /// <summary>
        /// VALIDATION_EXCLUSIONテーブルの全項目を指定してレコードを登録、
        /// または存在していた場合、更新をする(Upsert処理)
        /// </summary>
        /// <param name="row">登録対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int InsertOrUpdate(MValidationExclusion row) {
            // Matches Insert and Update column for column; InsertOrUpdateBase alone decides
            // whether a row is inserted or updated.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , row.EctdNumber  ) );
            conds.Add(new DBCondition( IMPORT_CATEGORY , row.ImportCategory ) );
            conds.Add(new DBCondition( VALIDATION_EXECUTION_FLAG , row.ValidationExecutionFlag ) );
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
                new DBDefine("ECTD_NUMBER" , DbType.String , true),
                new DBDefine("IMPORT_CATEGORY" , DbType.Decimal , false),
                new DBDefine("VALIDATION_EXECUTION_FLAG" , DbType.Boolean , false , true),
                new DBDefine("CREATE_USER_ID" , DbType.String , false),
                new DBDefine("CREATE_FUNCTION_ID" , DbType.String , false),
                new DBDefine("UPDATE_USER_ID" , DbType.String , false),
                new DBDefine("UPDATE_FUNCTION_ID" , DbType.String , false),
                new DBDefine("ROW_VERSION" , DbType.Binary , false)
        );
    }
}
