/*
 * Holds the OID identifying the ICH duration code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// ICH-Duration。
    /// </summary>
    public static class IchDuration
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.2.2.1.4";
    }
}
