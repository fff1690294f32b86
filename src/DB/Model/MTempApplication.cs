using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Has the same fields as MLatestApplication but keyed per SequenceNumber, not
    /// LatestSequenceNumber, so a single ApplicationId can appear once per sequence. A mapping
    /// between the two must rename that field.
    /// </summary>
    public class MTempApplication : ModelBase
    {
        /// <summary>Column names, as the DAO spells them.</summary>
        public const string CODE = "CODE";
        public const string CODE_SYSTEM = "CODE_SYSTEM";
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
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// codeSystem
        /// </summary>
        public string CodeSystem { get; set; }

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
