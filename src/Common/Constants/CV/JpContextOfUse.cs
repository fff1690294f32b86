/*
 * Holds the OID identifying the context-of-use code list, separate from the ICH one.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// 資料類区分。
    /// </summary>
    public static class JpContextOfUse
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.4";
    }
}
