using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Has the same fields as MTempReview except SubmissionId, so copying a temp row into this type
    /// drops the submission link. Every key is nullable, so a row can come back without ReviewId,
    /// EctdNumber or SequenceNumber set.
    /// </summary>
    public class MHistoryReview : ModelBase
    {
        /// <summary>
        /// reviewId
        /// </summary>
        public string ReviewId { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

        /// <summary>
        /// productName
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// sponsorOrganizationName
        /// </summary>
        public string SponsorOrganizationName { get; set; }

        /// <summary>
        /// statusCode
        /// </summary>
        public string StatusCode { get; set; }

        /// <summary>
        /// createUserId
        /// </summary>
        public string CreateUserId { get; set; }

        /// <summary>
        /// createFunctionId
        /// </summary>
        public string CreateFunctionId { get; set; }

        /// <summary>
        /// updateUserId
        /// </summary>
        public string UpdateUserId { get; set; }

        /// <summary>
        /// updateFunctionId
        /// </summary>
        public string UpdateFunctionId { get; set; }

        /// <summary>
        /// rowVersion
        /// </summary>
        public Object RowVersion { get; set; }
    }
}
