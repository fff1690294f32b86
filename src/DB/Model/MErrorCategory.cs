/*
 * Holds one error category row: CheckRuleId and CheckRuleSequence, separate category values for
 * new drug, generic drug and other cases, and a nullable effective date range.
 */
using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// エラーカテゴリマスタ 
    /// </summary>
    public class MErrorCategory : ModelBase
    {
        public decimal? CheckRuleId { get; set; }

        public decimal? CheckRuleSequence { get; set; }

        public decimal? NewDrugErrorCategory { get; set; }

        public decimal? GenericDrugErrorCategory { get; set; }

        public decimal? OtherErrorCategory { get; set; }

        /// <summary>
        /// Nullable&lt;DateTime&gt; is the same type as DateTime?, so null here means the bound is
        /// not set.
        /// </summary>
        public Nullable<DateTime> EffectiveStartDate { get; set; }

        public Nullable<DateTime> EffectiveEndDate { get; set; }

        public string CreateUserId { get; set; }

        public string CreateFunctionId { get; set; }

        public string UpdateUserId { get; set; }

        public string UpdateFunctionId { get; set; }

        public object RowVersion { get; set; }
    }
}
