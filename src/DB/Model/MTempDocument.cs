using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Has the same fields as MLatestDocument plus SequenceNumber and UpdateMode. UpdateMode is
    /// free text and is not kept on the latest type. Checksum and ChecksumValue are separate
    /// strings, and nothing here keeps them in step, so update both together.
    /// </summary>
    public class MTempDocument : ModelBase
    {
        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

        /// <summary>
        /// documentId
        /// </summary>
        public string DocumentId { get; set; }

        /// <summary>
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// title
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// updateMode
        /// </summary>
        public string UpdateMode { get; set; }

        /// <summary>
        /// thumbnail
        /// </summary>
        public string Thumbnail { get; set; }

        /// <summary>
        /// description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// charset
        /// </summary>
        public string Charset { get; set; }

        /// <summary>
        /// referencePath
        /// </summary>
        public string ReferencePath { get; set; }

        /// <summary>
        /// checksum
        /// </summary>
        public string Checksum { get; set; }

        /// <summary>
        /// checksumValue
        /// </summary>
        public string ChecksumValue { get; set; }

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
