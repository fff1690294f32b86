using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Shares OutputId with MOutputComment. OutputUserId is kept apart from CreateUserId, so the
    /// user who produced the output and the user who wrote the row can differ. OutputTime is
    /// nullable.
    /// </summary>
    public class MOutputTime : ModelBase
    {
        /// <summary>
        /// outputId
        /// </summary>
        public decimal? OutputId { get; set; }

        /// <summary>
        /// outputTime
        /// </summary>
        public DateTime? OutputTime { get; set; }

        /// <summary>
        /// outputUserId
        /// </summary>
        public string OutputUserId { get; set; }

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
