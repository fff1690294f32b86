using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// CheckRuleId, CheckFunctionId and PreCheckFunctionId are all decimal? ids, and any of them
    /// may be null. Keep CheckFunctionId and PreCheckFunctionId distinct when mapping.
    /// VerificationTarget is a free string.
    /// </summary>
    public class MPreconditionRule : ModelBase
    {
        /// <summary>
        /// preconditionRuleId
        /// </summary>
        public decimal? PreconditionRuleId { get; set; }

        /// <summary>
        /// checkRuleId
        /// </summary>
        public decimal? CheckRuleId { get; set; }

        /// <summary>
        /// checkFunctionId
        /// </summary>
        public decimal? CheckFunctionId { get; set; }

        /// <summary>
        /// verificationTarget
        /// </summary>
        public string VerificationTarget { get; set; }

        /// <summary>
        /// preCheckFunctionId
        /// </summary>
        public decimal? PreCheckFunctionId { get; set; }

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
