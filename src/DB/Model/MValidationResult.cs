using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// SequenceNumber and Sequence are different fields. SequenceNumber is shared with the
    /// submission types, and Sequence orders results within a check. CheckRuleId is decimal?.
    /// SingleValidationResult and ErrorMessage are free strings.
    /// </summary>
    public class MValidationResult : ModelBase
    {
        /// <summary>
        /// CheckRuleId
        /// </summary>
        public decimal? CheckRuleId { get; set; }

        /// <summary>
        /// EctdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// SequenceNumber
        /// </summary>
        public decimal? SequenceNumber { get; set; }

        /// <summary>
        /// Sequence
        /// </summary>
        public decimal? Sequence { get; set; }

        /// <summary>
        /// SingleValidationResult
        /// </summary>
        public string SingleValidationResult { get; set; }

        /// <summary>
        /// ErrorMessage
        /// </summary>
        public string ErrorMessage { get; set; }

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
