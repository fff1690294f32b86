/*
 * Holds the OID identifying the terminology analysis element code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// Terminology解析の要素類区分。
    /// </summary>
    public static class JpTerminologyAnalysis
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.15";
    }
}
