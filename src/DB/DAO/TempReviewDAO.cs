/*
 * Reads and writes rows of the TEMP_REVIEW table using the same pattern as the other DAOs: each
 * method fills a fresh DBConditionList from its arguments or from the model, assigns it to the
 * inherited _conditionList, and then calls the base routine that reads it. The constructor fixes
 * the table name and column definitions before any call. Three columns (ECTD_NUMBER,
 * SEQUENCE_NUMBER, REVIEW_ID) identify a row for Select and Delete. Insert, Update and
 * InsertOrUpdate pass all twelve model columns, including the descriptive ones such as
 * PRODUCT_NAME and STATUS_CODE.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// Generic argument MTempReview is the model type that Select returns and the write methods
    /// accept.
    /// </summary>
    public class TempReviewDAO : NormalDAOBase<MTempReview>
    {
        /// <summary>
        /// Passed to the base as TableName in the constructor; no method here names the table
        /// directly.
        /// </summary>
        private const string TABLE = "TEMP_REVIEW";

        #region PROPERTY

        /// <summary>
        /// Public so callers can refer to the same column names; the literals in DefineParamList
        /// must be kept in step with these.
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string REVIEW_ID = "REVIEW_ID";
        /// <summary>
        /// PRODUCT_NAME through STATUS_CODE are ordinary data columns: they are written by the
        /// insert and update paths but never used to find or delete a row.
        /// </summary>
        public const string PRODUCT_NAME = "PRODUCT_NAME";
        public const string SPONSOR_ORGANIZATION_NAME = "SPONSOR_ORGANIZATION_NAME";
        public const string SUBMISSION_ID = "SUBMISSION_ID";
        public const string STATUS_CODE = "STATUS_CODE";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        #endregion

        #region CONSTRUCTOR

        public TempReviewDAO(DBAccess dbAccess)
        : base(dbAccess)
        {
            // Configures the base once per instance; the static DefineParamList is already
            // initialized at this point regardless of where it is declared.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #endregion

        #region METHOD

        /// <summary>
        /// Matches on the three flagged columns. If no row matches, the result is null, so callers
        /// must check for it before reading fields.
        /// </summary>
        public MTempReview Select(
            string ectdNumber
        ,   decimal? sequenceNumber
        ,   string reviewId)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            tmpConditions.Add(new DBCondition(REVIEW_ID, reviewId));
            // Overwrites whatever condition list a previous call on this instance left behind;
            // selectBase must see only these three.
            _conditionList = tmpConditions;
            var table = selectBase();
            MTempReview item = null;
            // Only the first row is converted, so if more than one row matches, the rest are
            // dropped silently.
            if (table.Rows.Count > 0)
            {
                item = ConvDataRow<MTempReview>(table.Rows[0]);
            }
            return item;
        }

        /// <summary>
        /// Passes all twelve columns, including ROW_VERSION as the model holds it, and returns
        /// UpdateBase's integer unchanged.
        /// </summary>
        public int Update(MTempReview row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            tmpConditions.Add(new DBCondition(PRODUCT_NAME, row.ProductName));
            tmpConditions.Add(new DBCondition(SPONSOR_ORGANIZATION_NAME, row.SponsorOrganizationName));
            tmpConditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            tmpConditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return UpdateBase();
        }

        /// <summary>
        /// Builds the same twelve-column list as Update and InsertOrUpdate; adding a column means
        /// adding it to all three lists and to DefineParamList.
        /// </summary>
        public int Insert(MTempReview row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            tmpConditions.Add(new DBCondition(PRODUCT_NAME, row.ProductName));
            tmpConditions.Add(new DBCondition(SPONSOR_ORGANIZATION_NAME, row.SponsorOrganizationName));
            tmpConditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            tmpConditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return InsertBase();
        }

        /// <summary>
        /// Only the three flagged columns are read from row, so the descriptive fields may hold
        /// anything when deleting.
        /// </summary>
        public int Delete(MTempReview row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            _conditionList = tmpConditions;
            return DeleteBase();
        }

        /// <summary>
        /// The twelve columns are handed to InsertOrUpdateBase, which decides whether to insert or
        /// update.
        /// </summary>
        public int InsertOrUpdate(MTempReview row)
        {
            var tmpConditions = new DBConditionList();
            tmpConditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            tmpConditions.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            tmpConditions.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            tmpConditions.Add(new DBCondition(PRODUCT_NAME, row.ProductName));
            tmpConditions.Add(new DBCondition(SPONSOR_ORGANIZATION_NAME, row.SponsorOrganizationName));
            tmpConditions.Add(new DBCondition(SUBMISSION_ID, row.SubmissionId));
            tmpConditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            tmpConditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            tmpConditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            tmpConditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            tmpConditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            tmpConditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = tmpConditions;
            return InsertOrUpdateBase();
        }

        /// <summary>
        /// Name, DbType and flag for each of the fourteen table columns. The flag is true only for
        /// ECTD_NUMBER, SEQUENCE_NUMBER and REVIEW_ID, the columns Select and Delete use.
        /// CREATE_DATE and UPDATE_DATE are defined but no method in this class sets them, and
        /// ROW_VERSION is typed Binary.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
            new DBDefine("REVIEW_ID", DbType.String, true),
            new DBDefine("PRODUCT_NAME", DbType.String, false),
            new DBDefine("SPONSOR_ORGANIZATION_NAME", DbType.String, false),
            new DBDefine("SUBMISSION_ID", DbType.String, false),
            new DBDefine("STATUS_CODE", DbType.String, false),
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("ROW_VERSION", DbType.Binary, false)
        );

        #endregion
    }
}
