using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Pairs a decimal CommentId with a MarkingPlace string. The type cannot be renamed to
    /// MarkingPlace, because C# does not allow a member to share its enclosing type's name.
    /// </summary>
    public class MMarkingPlace : ModelBase
    {
        /// <summary>
        /// commentId
        /// </summary>
        public decimal? CommentId { get; set; }

        /// <summary>
        /// markingPlace
        /// </summary>
        public string MarkingPlace { get; set; }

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
