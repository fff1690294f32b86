using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Has the same fields as MTempSubmission, except that SequenceNumber becomes
    /// LatestSequenceNumber, so a mapping between the two must rename that one field. Code stays a
    /// string here, unlike the Decimal? Code on the submission unit types.
    /// </summary>
    public class MLatestSubmission : ModelBase
    {
        /// <summary>
        /// submissionId
        /// </summary>
        public string SubmissionId { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// codeSystem
        /// </summary>
        public string CodeSystem { get; set; }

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
