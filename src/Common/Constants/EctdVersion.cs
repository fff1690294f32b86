namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// The version values are text tags, not numbers, and must match exactly.
    /// </summary>
    public static class EctdVersion
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0001";

        /// <summary>
        /// eCTDのバージョン。
        /// </summary>
        public static readonly string V3_2_2 = "v3.2.2";

        /// <summary>
        /// eCTDのバージョン。
        /// </summary>
        public static readonly string V4_0 = "v4.0";
    }
}
