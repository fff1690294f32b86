/*
 * Holds the OID and the codes of the JpSubmission code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// 再審査対象製品。
    /// </summary>
    public static class JpSubmission
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.5";

        /// <summary>
        /// OriginalOrReference maps jp_original to 1 and jp_reference to 2; jp_other gives null.
        /// </summary>
        public static class Codes
        {
            public static readonly string JpOther = "jp_other";
            public static readonly string JpOriginal = "jp_original";
            public static readonly string JpReference = "jp_reference";
        }
    }
}
