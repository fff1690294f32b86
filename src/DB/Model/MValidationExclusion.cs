using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// ValidationExecutionFlag is bool?, so null is neither on nor off, and ValidationExecutionFlag
    /// == true treats null as false. ImportCategory is decimal? and may be null.
    /// </summary>
    public class MValidationExclusion : ModelBase
    {
        /// <summary>
        /// EctdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// ImportCategory
        /// </summary>
        public decimal? ImportCategory { get; set; }

        /// <summary>
        /// ValidationExecutionFlag
        /// </summary>
        public bool? ValidationExecutionFlag { get; set; }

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
