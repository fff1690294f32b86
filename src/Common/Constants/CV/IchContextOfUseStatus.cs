/*
 * Holds the two status code strings, "active" and "suspended", as static readonly fields.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// ICH資料類区分のステータス。
    /// </summary>
    public static class IchContextOfUseStatus
    {
        public static class Codes
        {
            public static readonly string Active = "active";
            public static readonly string Suspended = "suspended";
        }
    }
}
