using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Code is Decimal? here, as in MHistorySubmissionUnit, while the submission types hold Code as
    /// a string. A Code of 5 only matches the string "5" after formatting. The fields equal
    /// MHistorySubmissionUnit but are ordered differently.
    /// </summary>
    public class MTempSubmissionUnit : ModelBase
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
        /// submissionUnitId
        /// </summary>
        public string SubmissionUnitId { get; set; }

        /// <summary>
        /// submissionId
        /// </summary>
        public string SubmissionId { get; set; }

        /// <summary>
        /// code
        /// </summary>
        public Decimal? Code { get; set; }

        /// <summary>
        /// codeSystem
        /// </summary>
        public string CodeSystem { get; set; }

        /// <summary>
        /// categoryEvent
        /// </summary>
        public string CategoryEvent { get; set; }

        /// <summary>
        /// initialSubmissionType
        /// </summary>
        public string InitialSubmissionType { get; set; }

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
