using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Holds every review field: ProductName and SponsorOrganizationName, which MHistoryReview
    /// shares, and SubmissionId, which MLatestReview shares. Copying to either of those types drops
    /// part of the row. StatusCode is free text.
    /// </summary>
    public class MTempReview : ModelBase
    {
        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

        /// <summary>
        /// reviewId
        /// </summary>
        public string ReviewId { get; set; }

        /// <summary>
        /// productName
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// sponsorOrganizationName
        /// </summary>
        public string SponsorOrganizationName { get; set; }

        /// <summary>
        /// submissionId
        /// </summary>
        public string SubmissionId { get; set; }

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
