using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// UserId and UserName are both stored, so the logged name is its own copy and does not follow
    /// later edits to MManagementUser. UserId is separate from CreateUserId, and the two may
    /// differ. OperationTime, EctdNumber and SequenceNumber are all nullable, so filters on them
    /// must handle null.
    /// </summary>
    public class MOperationLog : ModelBase
    {
        /// <summary>
        /// operationTime
        /// </summary>
        public DateTime? OperationTime { get; set; }

        /// <summary>
        /// userId
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// userName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// logType
        /// </summary>
        public string LogType { get; set; }

        /// <summary>
        /// operationType
        /// </summary>
        public string OperationType { get; set; }

        /// <summary>
        /// screenId
        /// </summary>
        public string ScreenId { get; set; }

        /// <summary>
        /// operationResult
        /// </summary>
        public string OperationResult { get; set; }

        /// <summary>
        /// resultDetail
        /// </summary>
        public string ResultDetail { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// sequenceNumber
        /// </summary>
        public Decimal? SequenceNumber { get; set; }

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
