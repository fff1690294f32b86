/*
 * Reads and writes rows of the HISTORY_REVIEW table through the generic base class it extends. The
 * constructor sets the table name and column list. Each public method then builds a new
 * DBConditionList, assigns it to the inherited _conditionList field and calls one base operation.
 * Rows are picked by REVIEW_ID, ECTD_NUMBER and SEQUENCE_NUMBER, the three columns flagged true.
 * The write methods also carry the product, sponsor and status columns, the audit columns and
 * ROW_VERSION.
 */
#pragma warning disable 1591

namespace lanvaRen.DB.DAO
{
    using System;
    using System.Data;
    using lanvaRen.DB.Commons;

    /// <summary>
    /// HistoryReviewDAO
    /// </summary>
    public class HistoryReviewDAO : NormalDAOBase<Model.MHistoryReview>
    {
        /// <summary>
        /// Column definitions for the table. The true flag marks REVIEW_ID, ECTD_NUMBER and
        /// SEQUENCE_NUMBER, the same three columns that Select and Delete filter by. PRODUCT_NAME,
        /// SPONSOR_ORGANIZATION_NAME and STATUS_CODE are flagged false and appear only in the write
        /// methods. CREATE_DATE and UPDATE_DATE are defined but never given a condition in this
        /// class. The list is static, so all instances share it.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
        {
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("REVIEW_ID", DbType.String, true),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
            new DBDefine("PRODUCT_NAME", DbType.String, false),
            new DBDefine("SPONSOR_ORGANIZATION_NAME", DbType.String, false),
            new DBDefine("STATUS_CODE", DbType.String, false),
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("ROW_VERSION", DbType.Binary, false),
        });

        private const string TABLE = "HISTORY_REVIEW";
        /// <summary>
        /// These are public so callers can name columns. Each value must stay equal to its DBDefine
        /// entry above, or the conditions and the definitions no longer line up.
        /// </summary>
        public const string REVIEW_ID = "REVIEW_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string PRODUCT_NAME = "PRODUCT_NAME";
        public const string SPONSOR_ORGANIZATION_NAME = "SPONSOR_ORGANIZATION_NAME";
        public const string STATUS_CODE = "STATUS_CODE";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// Fixes the table and column list for this instance before any method can use them.
        /// </summary>
        public HistoryReviewDAO(BaseDAO.DB.DBAccess dbAccess) : base(dbAccess)
        {
            base.TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// Looks up a row by its three flagged columns. For example, Select("R1", "E1", null)
        /// builds three conditions, and the third holds a null object because the empty decimal?
        /// boxes to null. No rows gives a null result. Several rows give only the conversion of
        /// Rows[0].
        /// </summary>
        public Model.MHistoryReview Select(string reviewId, string ectdNumber, decimal? sequenceNumber)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(REVIEW_ID, (object)reviewId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)ectdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)sequenceNumber));
            // The field has to be assigned before selectBase runs. Doing so overwrites the list
            // from any previous call on this instance.
            this._conditionList = conditions;
            DataTable dt = this.selectBase();
            Model.MHistoryReview dest = null;
            if (dt.Rows.Count > 0)
            {
                dest = ConvDataRow<Model.MHistoryReview>(dt.Rows[0]);
            }
            return dest;
        }

        /// <summary>
        /// Builds eleven conditions, one for every DBDefine entry except the two date columns. Key
        /// columns, data columns, audit columns and ROW_VERSION all go into the one list handed to
        /// UpdateBase.
        /// </summary>
        public int Update(Model.MHistoryReview row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(REVIEW_ID, (object)row.ReviewId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(PRODUCT_NAME, (object)row.ProductName));
            conditions.Add(new DBCondition(SPONSOR_ORGANIZATION_NAME, (object)row.SponsorOrganizationName));
            conditions.Add(new DBCondition(STATUS_CODE, (object)row.StatusCode));
            conditions.Add(new DBCondition(CREATE_USER_ID, (object)row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, (object)row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, (object)row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, (object)row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditions;
            return this.UpdateBase();
        }
        /// <summary>
        /// Builds the same eleven conditions as Update, in the same order. The only difference is
        /// that the list ends in InsertBase.
        /// </summary>
        public int Insert(Model.MHistoryReview row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(REVIEW_ID, (object)row.ReviewId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(PRODUCT_NAME, (object)row.ProductName));
            conditions.Add(new DBCondition(SPONSOR_ORGANIZATION_NAME, (object)row.SponsorOrganizationName));
            conditions.Add(new DBCondition(STATUS_CODE, (object)row.StatusCode));
            conditions.Add(new DBCondition(CREATE_USER_ID, (object)row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, (object)row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, (object)row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, (object)row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditions;
            return this.InsertBase();
        }

        /// <summary>
        /// Builds only the three flagged columns. Product, sponsor, status and ROW_VERSION values
        /// on the row are ignored here.
        /// </summary>
        public int Delete(Model.MHistoryReview row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(REVIEW_ID, (object)row.ReviewId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            this._conditionList = conditions;
            return this.DeleteBase();
        }

        /// <summary>
        /// Builds the full eleven-condition list and leaves it to InsertOrUpdateBase to decide
        /// whether the row is inserted or updated. The base result is returned as is.
        /// </summary>
        public int InsertOrUpdate(Model.MHistoryReview row)
        {
            DBConditionList conditions = new DBConditionList();
            conditions.Add(new DBCondition(REVIEW_ID, (object)row.ReviewId));
            conditions.Add(new DBCondition(ECTD_NUMBER, (object)row.EctdNumber));
            conditions.Add(new DBCondition(SEQUENCE_NUMBER, (object)row.SequenceNumber));
            conditions.Add(new DBCondition(PRODUCT_NAME, (object)row.ProductName));
            conditions.Add(new DBCondition(SPONSOR_ORGANIZATION_NAME, (object)row.SponsorOrganizationName));
            conditions.Add(new DBCondition(STATUS_CODE, (object)row.StatusCode));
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
