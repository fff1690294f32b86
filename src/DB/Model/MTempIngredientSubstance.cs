using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Id is decimal?, while ReviewId is a string, so rows tie to a review through text.
    /// MTempProductCategory has the same Id and ReviewId shape. Name sits beside Code and
    /// CodeSystem, and no rule here links the name to the code.
    /// </summary>
    public class MTempIngredientSubstance : ModelBase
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
        /// name
        /// </summary>
        public string Name { get; set; }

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
