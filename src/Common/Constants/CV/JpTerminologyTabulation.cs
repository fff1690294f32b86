/*
 * Holds the OID identifying the terminology tabulation element code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// Terminology Tabulationの要素類区分。
    /// </summary>
    public static class JpTerminologyTabulation
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.14";
    }
}
