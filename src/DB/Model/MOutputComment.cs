using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Links a decimal OutputId to a decimal CommentId. Nothing in this type stops the same pair
    /// appearing twice. OutputId is the same field name used on MOutputTime.
    /// </summary>
    public class MOutputComment : ModelBase
    {
        /// <summary>
        /// outputId
        /// </summary>
        public decimal? OutputId { get; set; }

        /// <summary>
        /// commentId
        /// </summary>
        public decimal? CommentId { get; set; }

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
