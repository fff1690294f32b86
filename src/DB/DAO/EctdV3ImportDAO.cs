/*
 * Maps the ECTD_V3_IMPORT table to the MEctdV3Import model through the shared NormalDAOBase
 * machinery. The constructor binds the table name and a static column-definition list. Every
 * operation then follows one pattern: it replaces the inherited _conditionList with a fresh
 * DBConditionList of column/value pairs and hands off to a base method (selectBase, UpdateBase,
 * InsertBase, DeleteBase or InsertOrUpdateBase). Select and Delete pass only ECTD_NUMBER,
 * SEQUENCE_NUMBER and SEQUENCE. The three write methods pass all twenty named columns taken from
 * the model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// _conditionList is a field of the instance, not a method argument. Each public method must
    /// therefore build its list before calling the base method, and the list left behind is
    /// whatever the last call built.
    /// </summary>
    public class EctdV3ImportDAO : NormalDAOBase<MEctdV3Import>
    {
        #region カラム定義

        /// <summary>
        /// These column names are used both in the definition list and as the names in every
        /// DBCondition below, so one edit here keeps the definitions and all conditions in step.
        /// </summary>
        public const String ECTD_NUMBER = "ECTD_NUMBER";
        public const String SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const String SEQUENCE = "SEQUENCE";
        public const String START_TIME = "START_TIME";
        public const String END_TIME = "END_TIME";
        public const String CATEGORY = "CATEGORY";
        public const String STATUS = "STATUS";
        public const String DATA_COPY = "DATA_COPY";
        public const String FILE_SIZE = "FILE_SIZE";
        public const String VALIDATION_RESULT = "VALIDATION_RESULT";
        public const String UUID_DUPLICATED = "UUID_DUPLICATED";
        public const String RECEIPT_JUDGEMENT_RESULT = "RECEIPT_JUDGEMENT_RESULT";
        public const String RECEIPT_JUDGEMENT_REASON = "RECEIPT_JUDGEMENT_REASON";
        public const String RESULT_REPORT_PATH = "RESULT_REPORT_PATH";
        public const String VALIDATE_STUDY_DATA = "VALIDATE_STUDY_DATA";
        public const String CREATE_USER_ID = "CREATE_USER_ID";
        public const String CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const String UPDATE_USER_ID = "UPDATE_USER_ID";
        public const String UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const String ROW_VERSION = "ROW_VERSION";

        #endregion

        private const String TABLE = "ECTD_V3_IMPORT";

        /// <summary>
        /// There is one entry per named column, in the same order the write methods add their
        /// conditions. CREATE_DATE and UPDATE_DATE head the list; they have no constant and no
        /// method here gives them a value. The three entries with true as the third argument are
        /// exactly the columns Select and Delete filter on. UUID_DUPLICATED and VALIDATE_STUDY_DATA
        /// are the only entries given a fourth argument. The list is static and read-only, so every
        /// instance shares one definition.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine(ECTD_NUMBER, DbType.String, true),
            new DBDefine(SEQUENCE_NUMBER, DbType.String, true),
            new DBDefine(SEQUENCE, DbType.Decimal, true),
            new DBDefine(START_TIME, DbType.DateTime2, false),
            new DBDefine(END_TIME, DbType.DateTime2, false),
            new DBDefine(CATEGORY, DbType.Decimal, false),
            new DBDefine(STATUS, DbType.String, false),
            new DBDefine(DATA_COPY, DbType.String, false),
            new DBDefine(FILE_SIZE, DbType.Decimal, false),
            new DBDefine(VALIDATION_RESULT, DbType.String, false),
            new DBDefine(UUID_DUPLICATED, DbType.Boolean, false, true),
            new DBDefine(RECEIPT_JUDGEMENT_RESULT, DbType.String, false),
            new DBDefine(RECEIPT_JUDGEMENT_REASON, DbType.String, false),
            new DBDefine(RESULT_REPORT_PATH, DbType.String, false),
            new DBDefine(VALIDATE_STUDY_DATA, DbType.Boolean, false, true),
            new DBDefine(CREATE_USER_ID, DbType.String, false),
            new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(UPDATE_USER_ID, DbType.String, false),
            new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(ROW_VERSION, DbType.Binary, false)
        );

        #region メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EctdV3ImportDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // The table name and definitions are bound here, before any base operation can be
            // called on the instance. Both come from constants, so they are identical for all
            // instances.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public MEctdV3Import Select(string ectdNumber, string sequenceNumber, decimal? sequence)
        {
            // A fresh list on each call keeps conditions from an earlier Update, Insert or Delete
            // out of this lookup. The three arguments are added as given, and no check for null or
            // empty values is made here; a null sequence is forwarded unchanged.
            _conditionList = new DBConditionList();
                _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
                _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
                _conditionList.Add(new DBCondition(SEQUENCE, sequence));

            DataTable dt = selectBase();

            MEctdV3Import retModel = null;
            // An empty result returns null to the caller. If more than one row matched, only the
            // first is converted and the rest are ignored.
            if (dt.Rows.Count > 0)
            {
                retModel = ConvDataRow<MEctdV3Import>(dt.Rows[0]);
            }

            return retModel;
        }

        /// <summary>
        /// Sends all twenty named columns, starting with the three lookup columns, in the same
        /// order as the definition list; CREATE_DATE and UPDATE_DATE are not among them. The int
        /// from UpdateBase is returned unchanged, with no check of its value here.
        /// </summary>
        public int Update(MEctdV3Import row)
        {
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(START_TIME, row.StartTime));
            _conditionList.Add(new DBCondition(END_TIME, row.EndTime));
            _conditionList.Add(new DBCondition(CATEGORY, row.Category));
            _conditionList.Add(new DBCondition(STATUS, row.Status));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(FILE_SIZE, row.FileSize));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
            _conditionList.Add(new DBCondition(UUID_DUPLICATED, row.UuidDuplicated));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_RESULT, row.ReceiptJudgementResult));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_REASON, row.ReceiptJudgementReason));
            _conditionList.Add(new DBCondition(RESULT_REPORT_PATH, row.ResultReportPath));
            _conditionList.Add(new DBCondition(VALIDATE_STUDY_DATA, row.ValidateStudyData));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // RowVersion is an Object in the model and is declared Binary in the definition list.
            // It is forwarded as-is, with no conversion in this class.
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return UpdateBase();
        }

        /// <summary>
        /// Builds the same twenty-column list as Update but ends in InsertBase. Nothing here checks
        /// whether a row with the same three lookup values already exists.
        /// </summary>
        public int Insert(MEctdV3Import row)
        {
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(START_TIME, row.StartTime));
            _conditionList.Add(new DBCondition(END_TIME, row.EndTime));
            _conditionList.Add(new DBCondition(CATEGORY, row.Category));
            _conditionList.Add(new DBCondition(STATUS, row.Status));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(FILE_SIZE, row.FileSize));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
            _conditionList.Add(new DBCondition(UUID_DUPLICATED, row.UuidDuplicated));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_RESULT, row.ReceiptJudgementResult));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_REASON, row.ReceiptJudgementReason));
            _conditionList.Add(new DBCondition(RESULT_REPORT_PATH, row.ResultReportPath));
            _conditionList.Add(new DBCondition(VALIDATE_STUDY_DATA, row.ValidateStudyData));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return InsertBase();
        }

        /// <summary>
        /// Only the three lookup columns are read from row, so its other properties play no part in
        /// this call. ROW_VERSION is not among the delete conditions.
        /// </summary>
        public int Delete(MEctdV3Import row)
        {
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));

            return DeleteBase();
        }

        /// <summary>
        /// Uses the same column list as Insert and Update but passes it to InsertOrUpdateBase.
        /// Nothing derives one list from another, so a new column needs the same entry in all three
        /// write methods and in the definition list.
        /// </summary>
        public int InsertOrUpdate(MEctdV3Import row)
        {
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(START_TIME, row.StartTime));
            _conditionList.Add(new DBCondition(END_TIME, row.EndTime));
            _conditionList.Add(new DBCondition(CATEGORY, row.Category));
            _conditionList.Add(new DBCondition(STATUS, row.Status));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(FILE_SIZE, row.FileSize));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
            _conditionList.Add(new DBCondition(UUID_DUPLICATED, row.UuidDuplicated));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_RESULT, row.ReceiptJudgementResult));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_REASON, row.ReceiptJudgementReason));
            _conditionList.Add(new DBCondition(RESULT_REPORT_PATH, row.ResultReportPath));
            _conditionList.Add(new DBCondition(VALIDATE_STUDY_DATA, row.ValidateStudyData));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return InsertOrUpdateBase();
        }

        #endregion

    }
}
