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
