/*
 * Holds the OID identifying the ICH type-of-control code list.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// ICH-TypeOfControl。
    /// </summary>
    public static class IchTypeOfControl
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.2.2.1.10";
    }
}
