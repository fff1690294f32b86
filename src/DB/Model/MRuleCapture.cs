using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Pkey is decimal? and may be null before a row is stored. ValidationRuleUpdateDate is
    /// nullable. UpdateProcessingResult is free text, so any check on it compares exact strings.
    /// </summary>
    public class MRuleCapture : ModelBase
    {
        /// <summary>
        /// pkey
        /// </summary>
        public decimal? Pkey { get; set; }

        /// <summary>
        /// validationRuleUpdateDate
        /// </summary>
        public DateTime? ValidationRuleUpdateDate { get; set; }

        /// <summary>
        /// updateProcessingResult
        /// </summary>
        public string UpdateProcessingResult { get; set; }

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
