using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Code and CodeSystem come first here, with KeywordCode and KeywordCodeSystem after them, so
    /// the two pairs must not be swapped when mapping. DisplayName and UpdateMode exist only on
    /// this type and are dropped when a row is copied into MLatestKeywordDefinition.
    /// </summary>
    public class MTempKeywordDefinition : ModelBase
    {
        /// <summary>
        /// code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// codeSystem
        /// </summary>
        public string CodeSystem { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

        /// <summary>
        /// keywordCode
        /// </summary>
        public string KeywordCode { get; set; }

        /// <summary>
        /// keywordCodeSystem
        /// </summary>
        public string KeywordCodeSystem { get; set; }

        /// <summary>
        /// statusCode
        /// </summary>
        public string StatusCode { get; set; }

        /// <summary>
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// displayName
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// updateMode
        /// </summary>
        public string UpdateMode { get; set; }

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
