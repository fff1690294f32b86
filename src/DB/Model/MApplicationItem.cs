/*
 * Holds one application item row as plain settable properties, while the audit timestamps and the
 * reflection-based GetPropertyDump come from ModelBase.
 */
using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 申請品目情報 
    /// </summary>
    public class MApplicationItem : ModelBase
    {
        public string EctdNumber { get; set; }

        public string Applicant { get; set; }

        public string GeneralName { get; set; }

        public string SalesName { get; set; }

        public string ApplicationCategory { get; set; }

        public string ShinkiIchihen { get; set; }

        public string OriginalReference { get; set; }

        /// <summary>
        /// Both dates and TeamId are nullable, so an unset value stays null instead of defaulting
        /// to DateTime.MinValue or zero.
        /// </summary>
        public Nullable<DateTime> ApplicationExpectedDate { get; set; }

        public Nullable<DateTime> ApplicationReceptionDate { get; set; }

        public Nullable<decimal> TeamId { get; set; }

        public string CreateUserId { get; set; }

        public string CreateFunctionId { get; set; }

        public string UpdateUserId { get; set; }

        public string UpdateFunctionId { get; set; }

        /// <summary>
        /// Typed as object, so any value can be assigned to it without conversion.
        /// </summary>
        public object RowVersion { get; set; }
    }
}
