using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// CommentNodeId and ParentCommentNodeId are both strings. Following parents means string
    /// matches, and this type does not stop a chain from looping. PathId and RouteId are decimal?
    /// while the node ids are strings. RouteUsername and RouteCreateTime sit apart from the Create
    /// and Update audit fields.
    /// </summary>
    public class MReplyLayer : ModelBase
    {
        /// <summary>
        /// commentId
        /// </summary>
        public decimal? CommentId { get; set; }

        /// <summary>
        /// commentNodeId
        /// </summary>
        public string CommentNodeId { get; set; }

        /// <summary>
        /// parentCommentNodeId
        /// </summary>
        public string ParentCommentNodeId { get; set; }

        /// <summary>
        /// pathId
        /// </summary>
        public decimal? PathId { get; set; }

        /// <summary>
        /// layerName
        /// </summary>
        public string LayerName { get; set; }

        /// <summary>
        /// commentPath
        /// </summary>
        public string CommentPath { get; set; }

        /// <summary>
        /// routeId
        /// </summary>
        public decimal? RouteId { get; set; }

        /// <summary>
        /// routeUsername
        /// </summary>
        public string RouteUsername { get; set; }

        /// <summary>
        /// routeCreateTime
        /// </summary>
        public DateTime? RouteCreateTime { get; set; }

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
