using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Uses the same PreconditionRuleId and PreconditionRuleParameterSequence pair as
    /// MPreconditionRuleParameter. DisplaySequence is decimal?, and LINQ OrderBy puts null before
    /// every number, so a null sorts ahead of 1. CheckFlag is bool?, so null is neither on nor off.
    /// </summary>
    public class MPreconditionRuleParameterDetail : ModelBase
    {
        /// <summary>
        /// preconditionRuleId
        /// </summary>
        public decimal? PreconditionRuleId { get; set; }

        /// <summary>
        /// preconditionRuleParameterSequence
        /// </summary>
        public decimal? PreconditionRuleParameterSequence { get; set; }

        /// <summary>
        /// parameterType
        /// </summary>
        public string ParameterType { get; set; }

        /// <summary>
        /// parameterDescription
        /// </summary>
        public string ParameterDescription { get; set; }

        /// <summary>
        /// checkFlag
        /// </summary>
        public bool? CheckFlag { get; set; }

        /// <summary>
        /// displaySequence
        /// </summary>
        public decimal? DisplaySequence { get; set; }

        /// <summary>
        /// commonParameterId
        /// </summary>
        public string CommonParameterId { get; set; }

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
