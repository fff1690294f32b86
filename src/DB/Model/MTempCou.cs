using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Only this type and MTempDocument and MTempKeywordDefinition carry UpdateMode, and only this
    /// one carries PriorityNumber. Both are dropped when a row is copied into MLatestCou.
    /// ContextGroupId and PriorityNumber are Decimal?, so null sorts first with LINQ OrderBy.
    /// </summary>
    public class MTempCou : ModelBase
    {
        /// <summary>Column names, as the DAO spells them.</summary>
        public const string APPLICATION_ID = "APPLICATION_ID";
        public const string DOCUMENT_ID = "DOCUMENT_ID";
        public const string CODE = "CODE";
        public const string CODE_SYSTEM = "CODE_SYSTEM";
        public const string ORIGINAL_TEXT = "ORIGINAL_TEXT";
        public const string CONTEXT_GROUP_ID = "CONTEXT_GROUP_ID";
        public const string PRIORITY_NUMBER = "PRIORITY_NUMBER";
        public const string UPDATE_MODE = "UPDATE_MODE";
        public const string STATUS_CODE = "STATUS_CODE";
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
        /// couId
        /// </summary>
        public string CouId { get; set; }

        /// <summary>
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// documentId
        /// </summary>
        public string DocumentId { get; set; }

        /// <summary>
        /// code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// codeSystem
        /// </summary>
        public string CodeSystem { get; set; }

        /// <summary>
        /// originalText
        /// </summary>
        public string OriginalText { get; set; }

        /// <summary>
        /// contextGroupId
        /// </summary>
        public Decimal? ContextGroupId { get; set; }

        /// <summary>
        /// priorityNumber
        /// </summary>
        public Decimal? PriorityNumber { get; set; }

        /// <summary>
        /// updateMode
        /// </summary>
        public string UpdateMode { get; set; }

        /// <summary>
        /// statusCode
        /// </summary>
        public string StatusCode { get; set; }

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
