using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Rows are keyed by PreconditionRuleId and PreconditionRuleParameterSequence, with HistoryId
    /// alongside. EffectiveStartDate and EffectiveEndDate are nullable. In C#, date &lt;=
    /// EffectiveEndDate is false when the end is null, so a range check must handle a missing end
    /// on purpose.
    /// </summary>
    public class MPreconditionRuleParameter : ModelBase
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
        /// historyId
        /// </summary>
        public decimal? HistoryId { get; set; }

        /// <summary>
        /// parameter
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// effectiveStartDate
        /// </summary>
        public DateTime? EffectiveStartDate { get; set; }

        /// <summary>
        /// effectiveEndDate
        /// </summary>
        public DateTime? EffectiveEndDate { get; set; }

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
