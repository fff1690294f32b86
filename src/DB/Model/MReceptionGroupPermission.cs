using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// EffectuationDate and LapseDate are both nullable. Comparisons with either one are false when
    /// it is null, so a date-range test must decide what an empty date means. GroupId is decimal?.
    /// </summary>
    public class MReceptionGroupPermission : ModelBase
    {
        /// <summary>
        /// groupId
        /// </summary>
        public decimal? GroupId { get; set; }

        /// <summary>
        /// effectuationDate
        /// </summary>
        public DateTime? EffectuationDate { get; set; }

        /// <summary>
        /// lapseDate
        /// </summary>
        public DateTime? LapseDate { get; set; }

        /// <summary>
        /// remarks
        /// </summary>
        public string Remarks { get; set; }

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
