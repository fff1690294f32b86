using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// PdfId is decimal, but PdfOriginalId and PdfModifiedId are strings, so they cannot be
    /// compared with PdfId directly. PdfFilePath and PdfFileHref are separate strings, and nothing
    /// here derives one from the other. Both must be set when a file moves.
    /// </summary>
    public class MPdf : ModelBase
    {
        /// <summary>
        /// pdfId
        /// </summary>
        public decimal? PdfId { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

        /// <summary>
        /// pdfFilePath
        /// </summary>
        public string PdfFilePath { get; set; }

        /// <summary>
        /// pdfTitle
        /// </summary>
        public string PdfTitle { get; set; }

        /// <summary>
        /// pdfOriginalId
        /// </summary>
        public string PdfOriginalId { get; set; }

        /// <summary>
        /// pdfModifiedId
        /// </summary>
        public string PdfModifiedId { get; set; }

        /// <summary>
        /// pdfFileHref
        /// </summary>
        public string PdfFileHref { get; set; }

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
