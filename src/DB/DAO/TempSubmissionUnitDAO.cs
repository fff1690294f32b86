/*
 * Reads and writes rows of the TEMP_SUBMISSION_UNIT table as MTempSubmissionUnit objects through
 * the generic NormalDAOBase operations. The constructor sets the table name and a static column
 * list. Each public method then builds a fresh DBConditionList of column-name/value pairs, stores
 * it in the inherited _conditionList field, and at once calls the matching base operation. Because
 * the conditions travel only through that field, it must be set right before each call, and calls
 * that overlap on the same DAO share it. Select and Delete use only the three columns flagged true
 * in the column list. Update, Insert and InsertOrUpdate send every column that has a name
 * constant.
 */
using System;
using System.Data;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO {
    /// <summary>
    /// TEMP_SUBMISSION_UNITテーブルアクセスクラス
    /// </summary>
    public class TempSubmissionUnitDAO : NormalDAOBase<MTempSubmissionUnit> {
        /// <summary>
        /// Table name passed to the base class by the constructor. Each column constant below
        /// equals the name of an entry in DefineParamList, and these constants are the strings used
        /// as condition names.
        /// </summary>
        private const string TABLE = "TEMP_SUBMISSION_UNIT";
        /// <summary>
        /// 項目[ECTD_NUMBER]
        /// </summary>
        public const string ECTD_NUMBER ="ECTD_NUMBER";
        /// <summary>
        /// 項目[SEQUENCE_NUMBER]
        /// </summary>
        public const string SEQUENCE_NUMBER ="SEQUENCE_NUMBER";
        /// <summary>
        /// 項目[SUBMISSION_UNIT_ID]
        /// </summary>
        public const string SUBMISSION_UNIT_ID ="SUBMISSION_UNIT_ID";
        /// <summary>
        /// 項目[SUBMISSION_ID]
        /// </summary>
        public const string SUBMISSION_ID ="SUBMISSION_ID";
        /// <summary>
        /// 項目[CODE]
        /// </summary>
        public const string CODE ="CODE";
        /// <summary>
        /// 項目[CODE_SYSTEM]
        /// </summary>
        public const string CODE_SYSTEM ="CODE_SYSTEM";
        /// <summary>
        /// 項目[CATEGORY_EVENT]
        /// </summary>
        public const string CATEGORY_EVENT ="CATEGORY_EVENT";
        /// <summary>
        /// 項目[INITIAL_SUBMISSION_TYPE]
        /// </summary>
        public const string INITIAL_SUBMISSION_TYPE ="INITIAL_SUBMISSION_TYPE";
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
        public TempSubmissionUnitDAO(DBAccess dbAccess) : base(dbAccess) {
            // TableName and DefineList are inherited settings. Both are set here, once per
            // instance, so every later base operation on this DAO targets this table.
            TableName = TABLE;
            // DefineParamList is declared further down, but as a static readonly field its
            // initializer has already run before any constructor. So a filled list is assigned
            // here, and all instances share that one list.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SQL文を実行し、任意の値を返却する
        /// </summary>
        /// <param name="ectdNumber">ECTD_NUMBER</param>
        /// <param name="sequenceNumber">SEQUENCE_NUMBER</param>
        /// <param name="submissionUnitId">SUBMISSION_UNIT_ID</param>
        /// <returns>検索結果</returns>
        public MTempSubmissionUnit Select(string ectdNumber , decimal? sequenceNumber , string submissionUnitId ) {
            // A new list on every call keeps conditions left over from an earlier call out of this
            // lookup.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , ectdNumber  ) );
            // sequenceNumber is nullable and is passed on as given; this method does no null check
            // and sets no default.
            conds.Add(new DBCondition( SEQUENCE_NUMBER , sequenceNumber  ) );
            conds.Add(new DBCondition( SUBMISSION_UNIT_ID , submissionUnitId  ) );
            // The conditions reach selectBase only through this field, so this assignment has to
            // come right before the call.
            _conditionList = conds;
            DataTable dt = selectBase();

            // Null stays the result when the query finds nothing, so callers must check for it.
            MTempSubmissionUnit row = null;
            // Only the first row is used. If the query returns two rows, row 0 is converted and
            // row 1 is dropped without notice; with zero rows the method returns null.
            if (dt.Rows.Count > 0) {
                row = this.ConvDataRow<MTempSubmissionUnit>(dt.Rows[0]);
            }
            return row;
        }
        /// <summary>
        /// TEMP_SUBMISSION_UNITテーブルの全項目を指定してレコードを更新する
        /// </summary>
        /// <param name="row">更新対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Update(MTempSubmissionUnit row) {
            // All thirteen named columns are sent, the three key columns included, in the same
            // order as Insert and InsertOrUpdate. A new column needs a constant, a DefineParamList
            // entry and a line in each of the three methods.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , row.EctdNumber  ) );
            conds.Add(new DBCondition( SEQUENCE_NUMBER , row.SequenceNumber  ) );
            conds.Add(new DBCondition( SUBMISSION_UNIT_ID , row.SubmissionUnitId  ) );
            // The non-key columns start here. CREATE_DATE and UPDATE_DATE are in DefineParamList
            // but have no constant and get no condition in any method here.
            conds.Add(new DBCondition( SUBMISSION_ID , row.SubmissionId ) );
            conds.Add(new DBCondition( CODE , row.Code ) );
            conds.Add(new DBCondition( CODE_SYSTEM , row.CodeSystem ) );
            conds.Add(new DBCondition( CATEGORY_EVENT , row.CategoryEvent ) );
            conds.Add(new DBCondition( INITIAL_SUBMISSION_TYPE , row.InitialSubmissionType ) );
            conds.Add(new DBCondition( CREATE_USER_ID , row.CreateUserId ) );
            conds.Add(new DBCondition( CREATE_FUNCTION_ID , row.CreateFunctionId ) );
            conds.Add(new DBCondition( UPDATE_USER_ID , row.UpdateUserId ) );
            conds.Add(new DBCondition( UPDATE_FUNCTION_ID , row.UpdateFunctionId ) );
            // RowVersion is taken from the row object as it stands; this method neither reads nor
            // changes it.
            conds.Add(new DBCondition( ROW_VERSION , row.RowVersion ) );
            _conditionList = conds;
            // The base call's count is returned unchanged. A result of 0 is not turned into an
            // error here.
            return UpdateBase();
        }
        /// <summary>
        /// TEMP_SUBMISSION_UNITテーブルの全項目を指定して登録する
        /// </summary>
        /// <param name="row">登録対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Insert(MTempSubmissionUnit row) {
            // The condition list is the same as in Update, built separately; only the base call at
            // the end differs.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , row.EctdNumber  ) );
            conds.Add(new DBCondition( SEQUENCE_NUMBER , row.SequenceNumber  ) );
            conds.Add(new DBCondition( SUBMISSION_UNIT_ID , row.SubmissionUnitId  ) );
            conds.Add(new DBCondition( SUBMISSION_ID , row.SubmissionId ) );
            conds.Add(new DBCondition( CODE , row.Code ) );
            conds.Add(new DBCondition( CODE_SYSTEM , row.CodeSystem ) );
            conds.Add(new DBCondition( CATEGORY_EVENT , row.CategoryEvent ) );
            conds.Add(new DBCondition( INITIAL_SUBMISSION_TYPE , row.InitialSubmissionType ) );
            conds.Add(new DBCondition( CREATE_USER_ID , row.CreateUserId ) );
            conds.Add(new DBCondition( CREATE_FUNCTION_ID , row.CreateFunctionId ) );
            conds.Add(new DBCondition( UPDATE_USER_ID , row.UpdateUserId ) );
            conds.Add(new DBCondition( UPDATE_FUNCTION_ID , row.UpdateFunctionId ) );
            conds.Add(new DBCondition( ROW_VERSION , row.RowVersion ) );
            _conditionList = conds;
            // Nothing here catches an exception from InsertBase, so any insert failure reaches the
            // caller.
            return InsertBase();
        }
        /// <summary>
        /// TEMP_SUBMISSION_UNITテーブルの主キー項目を指定してレコードを削除する
        /// </summary>
        /// <param name="row">削除対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int Delete(MTempSubmissionUnit row) {
            // Only the three key columns are sent, so the rest of row is ignored, and a row with
            // just those three values set is enough.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , row.EctdNumber  ) );
            conds.Add(new DBCondition( SEQUENCE_NUMBER , row.SequenceNumber  ) );
            conds.Add(new DBCondition( SUBMISSION_UNIT_ID , row.SubmissionUnitId  ) );
            _conditionList = conds;
            return DeleteBase();
        }
        /// <summary>
        /// TEMP_SUBMISSION_UNITテーブルの全項目を指定してレコードを登録、
        /// または存在していた場合、更新をする(Upsert処理)
        /// </summary>
        /// <param name="row">登録対象行</param>
        /// <returns>影響を受けたレコード数</returns>
        public int InsertOrUpdate(MTempSubmissionUnit row) {
            // The list matches Insert and Update column for column. Whether a row is inserted or
            // updated is decided entirely inside InsertOrUpdateBase.
            var conds = new DBConditionList();
            conds.Add(new DBCondition( ECTD_NUMBER , row.EctdNumber  ) );
            conds.Add(new DBCondition( SEQUENCE_NUMBER , row.SequenceNumber  ) );
            conds.Add(new DBCondition( SUBMISSION_UNIT_ID , row.SubmissionUnitId  ) );
            conds.Add(new DBCondition( SUBMISSION_ID , row.SubmissionId ) );
            conds.Add(new DBCondition( CODE , row.Code ) );
            conds.Add(new DBCondition( CODE_SYSTEM , row.CodeSystem ) );
            conds.Add(new DBCondition( CATEGORY_EVENT , row.CategoryEvent ) );
            conds.Add(new DBCondition( INITIAL_SUBMISSION_TYPE , row.InitialSubmissionType ) );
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
                new DBDefine("SEQUENCE_NUMBER" , DbType.Decimal , true),
                new DBDefine("SUBMISSION_UNIT_ID" , DbType.String , true),
                new DBDefine("SUBMISSION_ID" , DbType.String , false),
                new DBDefine("CODE" , DbType.Decimal , false),
                new DBDefine("CODE_SYSTEM" , DbType.String , false),
                new DBDefine("CATEGORY_EVENT" , DbType.String , false),
                new DBDefine("INITIAL_SUBMISSION_TYPE" , DbType.String , false),
                new DBDefine("CREATE_USER_ID" , DbType.String , false),
                new DBDefine("CREATE_FUNCTION_ID" , DbType.String , false),
                new DBDefine("UPDATE_USER_ID" , DbType.String , false),
                new DBDefine("UPDATE_FUNCTION_ID" , DbType.String , false),
                new DBDefine("ROW_VERSION" , DbType.Binary , false)
        );
    }
}
