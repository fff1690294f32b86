/*
 * Reads and writes rows of the HISTORY_SUBMISSION_UNIT table through the generic base class it
 * extends. The constructor sets the table name and column list. Each public method builds a fresh
 * DBConditionList, stores it in the inherited _conditionList field and calls a single base
 * operation. A row is picked by SUBMISSION_UNIT_ID and ECTD_NUMBER alone. Unlike the other two
 * tables here, SEQUENCE_NUMBER is flagged false and travels only as ordinary data in the write
 * methods.
 */
#pragma warning disable 1591

namespace lanvaRen.DB.DAO
{
    using System;
    using System.Data;
    using lanvaRen.DB.Commons;

    /// <summary>
    /// HistorySubmissionUnitDAO
    /// </summary>
    public class HistorySubmissionUnitDAO : NormalDAOBase<Model.MHistorySubmissionUnit>
    {
        /// <summary>
        /// Column definitions for the table. Only SUBMISSION_UNIT_ID and ECTD_NUMBER are flagged
        /// true, and they are the two columns Select and Delete filter by. CODE and SEQUENCE_NUMBER
        /// are the decimal columns, and ROW_VERSION is binary. Of the fifteen entries, CREATE_DATE
        /// and UPDATE_DATE are the two that no method here gives a condition.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
        {
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("SUBMISSION_UNIT_ID", DbType.String, true),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("SUBMISSION_ID", DbType.String, false),
            new DBDefine("CODE", DbType.Decimal, false),
            new DBDefine("CODE_SYSTEM", DbType.String, false),
            new DBDefine("CATEGORY_EVENT", DbType.String, false),
            new DBDefine("INITIAL_SUBMISSION_TYPE", DbType.String, false),
            new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, false),
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("ROW_VERSION", DbType.Binary, false),
        });

        private const string TABLE = "HISTORY_SUBMISSION_UNIT";
        /// <summary>
        /// These are public column names for callers. Each one must match its DBDefine entry in
        /// DefineParamList for the two to line up.
        /// </summary>
        public const string SUBMISSION_UNIT_ID = "SUBMISSION_UNIT_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string SUBMISSION_ID = "SUBMISSION_ID";
        public const string CODE = "CODE";
        public const string CODE_SYSTEM = "CODE_SYSTEM";
        public const string CATEGORY_EVENT = "CATEGORY_EVENT";
        public const string INITIAL_SUBMISSION_TYPE = "INITIAL_SUBMISSION_TYPE";
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// Assigns the table name and column list once, so every method on this instance targets
        /// the same table.
        /// </summary>
        public HistorySubmissionUnitDAO(BaseDAO.DB.DBAccess dbAccess) : base(dbAccess)
        {
            base.TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// Looks up a row by the two flagged columns. Unlike the other Select methods in this
        /// document, it takes no sequence number. For example, Select("U1", "E1") builds exactly
        /// two conditions. An empty result returns null. With several rows, only Rows[0] is
        /// converted.
        /// </summary>
        public Model.MHistorySubmissionUnit Select(string submissionUnitId, string ectdNumber)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(SUBMISSION_UNIT_ID, (object)submissionUnitId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)ectdNumber));
            // Storing the list must come before selectBase. It replaces any list left by an
            // earlier call on this instance.
            this._conditionList = conditions;
            DataTable dt = this.selectBase();
            Model.MHistorySubmissionUnit dest = null;
            if (dt.Rows.Count > 0)
            {
                dest = ConvDataRow<Model.MHistorySubmissionUnit>(dt.Rows[0]);
            }
            return dest;
        }

        /// <summary>
        /// Builds thirteen conditions, one for every defined column except the two date columns.
        /// The list covers both key columns, the five data columns, the four audit columns and
        /// ROW_VERSION, and goes to UpdateBase as one list.
        /// </summary>
        public int Update(Model.MHistorySubmissionUnit row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(SUBMISSION_UNIT_ID, (object)row.SubmissionUnitId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SUBMISSION_ID, (object)row.SubmissionId));
            conditions.Add(new DBCondition(CODE, (object)row.Code));
            conditions.Add(new DBCondition(CODE_SYSTEM, (object)row.CodeSystem));
            conditions.Add(new DBCondition(CATEGORY_EVENT, (object)row.CategoryEvent));
            conditions.Add(new DBCondition(INITIAL_SUBMISSION_TYPE, (object)row.InitialSubmissionType));
            // Here SEQUENCE_NUMBER is a plain data column, flagged false, rather than part of the
            // row's identity as in the other two tables.
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, (object)row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, (object)row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, (object)row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, (object)row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditions;
            return this.UpdateBase();
        }
        /// <summary>
        /// Builds the same thirteen conditions as Update, in the same order, and passes them to
        /// InsertBase. Its int result is returned unchanged.
        /// </summary>
        public int Insert(Model.MHistorySubmissionUnit row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(SUBMISSION_UNIT_ID, (object)row.SubmissionUnitId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SUBMISSION_ID, (object)row.SubmissionId));
            conditions.Add(new DBCondition(CODE, (object)row.Code));
            conditions.Add(new DBCondition(CODE_SYSTEM, (object)row.CodeSystem));
            conditions.Add(new DBCondition(CATEGORY_EVENT, (object)row.CategoryEvent));
            conditions.Add(new DBCondition(INITIAL_SUBMISSION_TYPE, (object)row.InitialSubmissionType));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, (object)row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, (object)row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, (object)row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, (object)row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditions;
            return this.InsertBase();
        }

        /// <summary>
        /// Only SUBMISSION_UNIT_ID and ECTD_NUMBER are used, so every other field on the row,
        /// including SEQUENCE_NUMBER and ROW_VERSION, has no effect on which row is deleted.
        /// </summary>
        public int Delete(Model.MHistorySubmissionUnit row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(SUBMISSION_UNIT_ID, (object)row.SubmissionUnitId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            this._conditionList = conditions;
            return this.DeleteBase();
        }

        /// <summary>
        /// Builds the full thirteen-condition list and leaves the insert-or-update decision to
        /// InsertOrUpdateBase. The int it returns is passed straight back to the caller.
        /// </summary>
        public int InsertOrUpdate(Model.MHistorySubmissionUnit row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(SUBMISSION_UNIT_ID, (object)row.SubmissionUnitId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SUBMISSION_ID, (object)row.SubmissionId));
            conditions.Add(new DBCondition(CODE, (object)row.Code));
            conditions.Add(new DBCondition(CODE_SYSTEM, (object)row.CodeSystem));
            conditions.Add(new DBCondition(CATEGORY_EVENT, (object)row.CategoryEvent));
            conditions.Add(new DBCondition(INITIAL_SUBMISSION_TYPE, (object)row.InitialSubmissionType));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, (object)row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, (object)row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, (object)row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, (object)row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditions;
            return this.InsertOrUpdateBase();
        }
    }
}

#pragma warning restore 1591
