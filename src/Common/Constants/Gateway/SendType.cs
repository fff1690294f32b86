/*
 * Holds the send-type codes for eCTD originals and two variants.
 */
namespace lanvaRen.Common.Constants.Gateway
{
    public static class SendType
    {
        public static readonly string EctdOriginal = "2";
        public static readonly string EctdOriginalB = "A";
        public static readonly string EctdOriginalC = "B";
    }
}
