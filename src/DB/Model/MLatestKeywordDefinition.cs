using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// The key spans KeywordCode and KeywordCodeSystem as well as Code and CodeSystem, all strings.
    /// A lookup on only one pair can return several rows. DisplayName and UpdateMode exist only on
    /// MTempKeywordDefinition, so they are not kept once a definition is copied here.
    /// </summary>
    public class MLatestKeywordDefinition : ModelBase
    {
        /// <summary>
        /// keywordCode
        /// </summary>
        public string KeywordCode { get; set; }

        /// <summary>
        /// keywordCodeSystem
        /// </summary>
        public string KeywordCodeSystem { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// codeSystem
        /// </summary>
        public string CodeSystem { get; set; }

        /// <summary>
        /// statusCode
        /// </summary>
        public string StatusCode { get; set; }

        /// <summary>
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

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
