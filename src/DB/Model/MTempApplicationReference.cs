using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// ApplicationReferenceId is a string, and MTempReasonCode carries the same field name. Both
    /// rows also hold EctdNumber and SequenceNumber, so a join on the reference alone can pick up
    /// other sequences.
    /// </summary>
    public class MTempApplicationReference : ModelBase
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
        /// applicationReferenceId
        /// </summary>
        public string ApplicationReferenceId { get; set; }

        /// <summary>
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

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
