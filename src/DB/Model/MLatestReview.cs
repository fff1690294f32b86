using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Unlike MHistoryReview and MTempReview, this type has no ProductName or
    /// SponsorOrganizationName. Those values survive only in the temp and history types.
    /// SubmissionId is kept here, and LatestSequenceNumber is null until set.
    /// </summary>
    public class MLatestReview : ModelBase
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
        /// submissionId
        /// </summary>
        public string SubmissionId { get; set; }

        /// <summary>
        /// statusCode
        /// </summary>
        public string StatusCode { get; set; }

        /// <summary>
        /// latestSequenceNumber
        /// </summary>
        public Decimal? LatestSequenceNumber { get; set; }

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
