/*
 * Holds one row pairing a FunctionId with a GroupId, with effectuation and lapse dates, remarks
 * and audit fields, on top of the ModelBase timestamps.
 */
using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 機能グループ権限情報 
    /// </summary>
    public class MFunctionGroupPermission : ModelBase
    {
        public string FunctionId { get; set; }

        public decimal? GroupId { get; set; }

        /// <summary>
        /// Both dates are nullable, so a row may leave either bound unset.
        /// </summary>
        public Nullable<DateTime> EffectuationDate { get; set; }

        public Nullable<DateTime> LapseDate { get; set; }

        public string Remarks { get; set; }

        public string CreateUserId { get; set; }

        public string CreateFunctionId { get; set; }

        public string UpdateUserId { get; set; }

        public string UpdateFunctionId { get; set; }

        public object RowVersion { get; set; }
    }
}
