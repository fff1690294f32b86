using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// MTempDocument has the same document fields plus SequenceNumber and UpdateMode; only
    /// LatestSequenceNumber is added here. Checksum and ChecksumValue are two separate strings and
    /// nothing in this type ties one to the other. Copy both together, or a row can end up holding
    /// one without the other.
    /// </summary>
    public class MLatestDocument : ModelBase
    {
        /// <summary>
        /// documentId
        /// </summary>
        public string DocumentId { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// title
        /// </summary>
        public string Title { get; set; }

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
        /// latestSequenceNumber
        /// </summary>
        public Decimal? LatestSequenceNumber { get; set; }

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
