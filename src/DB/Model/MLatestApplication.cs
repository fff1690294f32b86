using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// Carries LatestSequenceNumber where the temp type has SequenceNumber. A null there is no
    /// number at all. In C#, x.LatestSequenceNumber &lt; 3 and x.LatestSequenceNumber &gt;= 3 are
    /// both false when it is null, so handle null before comparing.
    /// </summary>
    public class MLatestApplication : ModelBase
    {
        /// <summary>
        /// applicationId
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// ectdNumber
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// codeSystem
        /// </summary>
        public string CodeSystem { get; set; }

        /// <summary>
        /// latestSequenceNumber
        /// </summary>
        public Decimal? LatestSequenceNumber { get; set; }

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
