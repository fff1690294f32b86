using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Maps EctdNumber to SystemReceptionNumber, and both are strings. GwCoordinationFlag is bool?,
    /// so GwCoordinationFlag == true treats null as false, while GwCoordinationFlag != false treats
    /// null as true.
    /// </summary>
    public class MSystemReception : ModelBase
    {
        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// systemReceptionNumber
        /// </summary>
        public string SystemReceptionNumber { get; set; }

        /// <summary>
        /// gwCoordinationFlag
        /// </summary>
        public bool? GwCoordinationFlag { get; set; }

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
