/*
 * Holds the OID and the codes of the submission-unit code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// SubmissionUnit。
    /// </summary>
    public static class JpSubmissionUnit
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.1";

        /// <summary>
        /// Same strings as the *_VALUE fields of SubmissionUnitCode; LifeCycleHelper gives no
        /// lifecycle for jp_other.
        /// </summary>
        public static class Codes
        {
            public static readonly string JpOther = "jp_other";
            public static readonly string JpCtd = "jp_ctd";
            public static readonly string JpResponse = "jp_response";
        }
    }
}
