/*
 * Holds the OID identifying the ICH species code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// ICH-Species。
    /// </summary>
    public static class IchSpecies
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.2.2.1.7";
    }
}
