using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Holds a CouId paired with a RelatedCouId under an EctdNumber and SequenceNumber. It has the
    /// same fields as MTempRelatedCou in a different order, so copy by name, never by position.
    /// RowVersion is Object and must be cast by the reader.
    /// </summary>
    public class MHistoryRelatedCou : ModelBase
    {
        /// <summary>
        /// couId
        /// </summary>
        public string CouId { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

        /// <summary>
        /// relatedCouId
        /// </summary>
        public string RelatedCouId { get; set; }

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
