using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// CommentFlag is bool?, so it holds three states. CommentFlag == true treats null as false,
    /// and !CommentFlag.Value throws when it is null. Status is free text. RenderStrings and
    /// OutputPath are separate strings, and nothing here checks one against the other.
    /// </summary>
    public class MOfflineHtmlOutput : ModelBase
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
        /// status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// commentFlag
        /// </summary>
        public bool? CommentFlag { get; set; }

        /// <summary>
        /// renderStrings
        /// </summary>
        public string RenderStrings { get; set; }

        /// <summary>
        /// outputPath
        /// </summary>
        public string OutputPath { get; set; }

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
