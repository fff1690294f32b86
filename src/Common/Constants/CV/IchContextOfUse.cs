/*
 * Holds the OID identifying the ICH context-of-use code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// ICH資料類区分。
    /// </summary>
    public static class IchContextOfUse
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.2.2.1.1";
    }
}
