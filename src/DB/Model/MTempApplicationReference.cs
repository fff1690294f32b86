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
        /// <summary>Column names, as the DAO spells them.</summary>
        public const string APPLICATION_ID = "APPLICATION_ID";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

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
