using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Uses EctdReceptionNumber rather than the EctdNumber field the other types use, so joins must
    /// map that name explicitly. SerialNumber is decimal?. PdfAnnotationCheck and DataCopy are
    /// strings, not flags, so test them as text. VerficationStartDate and VerficationEndDate are
    /// nullable.
    /// </summary>
    public class MVerficationExecutionManagement : ModelBase
    {
        /// <summary>
        /// EctdReceptionNumber
        /// </summary>
        public string EctdReceptionNumber { get; set; }

        /// <summary>
        /// SerialNumber
        /// </summary>
        public decimal? SerialNumber { get; set; }

        /// <summary>
        /// BusinessType
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// ApplicationDate
        /// </summary>
        public DateTime? ApplicationDate { get; set; }

        /// <summary>
        /// VerficationMode
        /// </summary>
        public string VerficationMode { get; set; }

        /// <summary>
        /// PdfAnnotationCheck
        /// </summary>
        public string PdfAnnotationCheck { get; set; }

        /// <summary>
        /// VerficationStartDate
        /// </summary>
        public DateTime? VerficationStartDate { get; set; }

        /// <summary>
        /// VerficationEndDate
        /// </summary>
        public DateTime? VerficationEndDate { get; set; }

        /// <summary>
        /// DataCopy
        /// </summary>
        public string DataCopy { get; set; }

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
