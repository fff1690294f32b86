using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Has the same fields as MHistoryRelatedCou, but EctdNumber and SequenceNumber come first.
    /// Copy by name, not position. Nothing here stops CouId from equalling RelatedCouId.
    /// </summary>
    public class MTempRelatedCou : ModelBase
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
        /// couId
        /// </summary>
        public string CouId { get; set; }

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
