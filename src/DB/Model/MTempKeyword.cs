using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// KeywordDefinitionFlag is Decimal?, not bool, so test it against a number. A null value fails
    /// both == 0 and == 1. CouId ties the keyword to a COU by string. KeywordType is free text.
    /// </summary>
    public class MTempKeyword : ModelBase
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
        /// code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// codeSystem
        /// </summary>
        public string CodeSystem { get; set; }

        /// <summary>
        /// couId
        /// </summary>
        public string CouId { get; set; }

        /// <summary>
        /// keywordType
        /// </summary>
        public string KeywordType { get; set; }

        /// <summary>
        /// keywordDefinitionFlag
        /// </summary>
        public Decimal? KeywordDefinitionFlag { get; set; }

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
