/*
 * Reads and writes rows of the TEMP_SUBMISSION table through NormalDAOBase. Every public method
 * puts its column-name and value pairs into a new DBConditionList, stores that list in the
 * inherited _conditionList, and then calls the base routine, which takes its input from that
 * field; the assignment must precede the call. The constructor sets the table name and the static
 * column definitions once per instance. Select and Delete match on ECTD_NUMBER, SEQUENCE_NUMBER
 * and SUBMISSION_ID, while the write methods send all eleven model columns.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// Bound to MTempSubmission as both the Select result type and the write input.
    /// </summary>
    public class TempSubmissionDAO : NormalDAOBase<MTempSubmission>
    {
        /// <summary>
        /// Handed to the base in the constructor; methods never refer to it directly.
        /// </summary>
        private const string TABLE = "TEMP_SUBMISSION";

        #region PROPERTY

        /// <summary>
        /// Names used as condition keys; DefineParamList repeats them as literals, so both must
        /// change together.
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string SUBMISSION_ID = "SUBMISSION_ID";
        /// <summary>
        /// APPLICATION_ID, CODE and CODE_SYSTEM are data columns: written by the insert and update
        /// paths, never used to look up or delete a row.
        /// </summary>
        public const string APPLICATION_ID = "APPLICATION_ID";
        public const string CODE = "CODE";
        public const string CODE_SYSTEM = "CODE_SYSTEM";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        #endregion

        #region CONSTRUCTOR

        public TempSubmissionDAO(DBAccess dbAccess)
        : base(dbAccess)
        {
            // Both values must be in place before any method runs, because every base routine
            // depends on them; DefineParamList, being static, is initialized before this line.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #endregion

        #region METHOD

        /// <summary>
        /// Finds a row by its three flagged columns and returns it as a model, or null if none
        /// matches.
        /// </summary>
        public MTempSubmission Select(
            string ectdNumber
        ,   decimal? sequenceNumber
        ,   string submissionId)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            tmpConditions.Add(new DBCondition(SUBMISSION_ID, submissionId));
            // Replaces any list from an earlier call on this instance, so selectBase sees only
            // these three conditions.
            _conditionList = tmpConditions;
            var table = selectBase();
            MTempSubmission item = null;
            // An empty result leaves item null; with several rows, only Rows[0] is converted.
            if (table.Rows.Count > 0)
            {
                item = ConvDataRow<MTempSubmission>(table.Rows[0]);
            }
            return item;
        }

        /// <summary>
        /// Sends all eleven columns, including ROW_VERSION, and returns UpdateBase's result
        /// unchanged.
        /// </summary>
        public int Update(MTempSubmission row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            tmpConditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            tmpConditions.Add(new DBCondition(CODE, row.Code));
            tmpConditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return UpdateBase();
        }

        /// <summary>
        /// Same eleven-column list as Update and InsertOrUpdate; a new column has to be added to
        /// all three and to DefineParamList.
        /// </summary>
        public int Insert(MTempSubmission row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            tmpConditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            tmpConditions.Add(new DBCondition(CODE, row.Code));
            tmpConditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return InsertBase();
        }

        /// <summary>
        /// Reads only the three flagged columns from row; the other fields play no part in the
        /// delete.
        /// </summary>
        public int Delete(MTempSubmission row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            _conditionList = tmpConditions;
            return DeleteBase();
        }

        /// <summary>
        /// Passes the full column list and leaves the choice between inserting and updating to
        /// InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(MTempSubmission row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            tmpConditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            tmpConditions.Add(new DBCondition(CODE, row.Code));
            tmpConditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return InsertOrUpdateBase();
        }

        /// <summary>
        /// Name, DbType and flag for each of the thirteen table columns. The flag is true only for
        /// the three columns used by Select and Delete. No method here supplies CREATE_DATE or
        /// UPDATE_DATE.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
            new DBDefine("SUBMISSION_ID", DbType.String, true),
            new DBDefine("APPLICATION_ID", DbType.String, false),
            new DBDefine("CODE", DbType.String, false),
            new DBDefine("CODE_SYSTEM", DbType.String, false),
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("ROW_VERSION", DbType.Binary, false)
        );

        #endregion
    }
}
