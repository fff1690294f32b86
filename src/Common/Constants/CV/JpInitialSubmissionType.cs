/*
 * Holds the OID and the codes of the initial-submission-type code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// 初回区分。
    /// </summary>
    public static class JpInitialSubmissionType
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.3";

        /// <summary>
        /// The three jp_initial_* codes are const and can serve as switch case labels; JpOther is
        /// static readonly and cannot.
        /// </summary>
        public static class Codes
        {
            public const string JpInitialA = "jp_initial_a";
            public const string JpInitialB = "jp_initial_b";
            public const string JpInitialC = "jp_initial_c";
            public static readonly string JpOther = "jp_other";
        }
    }
}
