using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// One row per UserId and ScreenId. SortItem and AscDesc are free strings, so sort direction is
    /// whatever text is stored. DisplayCount is decimal?, and null is not 0. ColsInformation is one
    /// string holding the column settings.
    /// </summary>
    public class MUserPortal : ModelBase
    {
        /// <summary>
        /// userId
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// screenId
        /// </summary>
        public string ScreenId { get; set; }

        /// <summary>
        /// sortItem
        /// </summary>
        public string SortItem { get; set; }

        /// <summary>
        /// ascDesc
        /// </summary>
        public string AscDesc { get; set; }

        /// <summary>
        /// displayCount
        /// </summary>
        public decimal? DisplayCount { get; set; }

        /// <summary>
        /// colsInformation
        /// </summary>
        public string ColsInformation { get; set; }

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
