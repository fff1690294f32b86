using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Title fields run OptionalCategory1, then OptionalCategory21 through OptionalCategory210. The
    /// suffix after the 2 counts from 1 to 10, so OptionalCategory210 is the tenth one, not the
    /// two-hundred-tenth. Sorting the names as text puts 210 straight after 21, ahead of 22.
    /// Iterate by explicit list, not by string order. All titles are nullable strings.
    /// </summary>
    public class MOptionalCategoryTitle : ModelBase
    {
        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// optionalCategory1
        /// </summary>
        public string OptionalCategory1 { get; set; }

        /// <summary>
        /// optionalCategory21
        /// </summary>
        public string OptionalCategory21 { get; set; }

        /// <summary>
        /// optionalCategory22
        /// </summary>
        public string OptionalCategory22 { get; set; }

        /// <summary>
        /// optionalCategory23
        /// </summary>
        public string OptionalCategory23 { get; set; }

        /// <summary>
        /// optionalCategory24
        /// </summary>
        public string OptionalCategory24 { get; set; }

        /// <summary>
        /// optionalCategory25
        /// </summary>
        public string OptionalCategory25 { get; set; }

        /// <summary>
        /// optionalCategory26
        /// </summary>
        public string OptionalCategory26 { get; set; }

        /// <summary>
        /// optionalCategory27
        /// </summary>
        public string OptionalCategory27 { get; set; }

        /// <summary>
        /// optionalCategory28
        /// </summary>
        public string OptionalCategory28 { get; set; }

        /// <summary>
        /// optionalCategory29
        /// </summary>
        public string OptionalCategory29 { get; set; }

        /// <summary>
        /// optionalCategory210
        /// </summary>
        public string OptionalCategory210 { get; set; }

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
