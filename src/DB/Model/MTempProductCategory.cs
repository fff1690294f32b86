using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Has the same Id, ReviewId, Code and CodeSystem shape as MTempIngredientSubstance, but
    /// without Name. Id is decimal? and may be null before a row is stored. ReviewId is a string.
    /// </summary>
    public class MTempProductCategory : ModelBase
    {
        /// <summary>
        /// id
        /// </summary>
        public decimal? Id { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

        /// <summary>
        /// reviewId
        /// </summary>
        public string ReviewId { get; set; }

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
