/*
 * Holds the OID identifying the ICH document-type code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// ICH-DocumentType。
    /// </summary>
    public static class IchDocumentType
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.2.2.1.3";
    }
}
