/*
 * Holds the OID identifying the common-document context-of-use code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// PMDA共通文書類区分。
    /// </summary>
    public static class GallariaContextOfUse
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.99";
    }
}
