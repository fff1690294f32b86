using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Code is Decimal? here, as in MTempSubmissionUnit, while most other types keep Code as a
    /// string. Matching across them needs a conversion: a Code of 5 here only equals the string "5"
    /// after formatting. The fields match MTempSubmissionUnit but sit in a different order, so copy
    /// them by name.
    /// </summary>
    public class MHistorySubmissionUnit : ModelBase
    {
        /// <summary>
        /// submissionUnitId
        /// </summary>
        public string SubmissionUnitId { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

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
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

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
