namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 新規・変更の割付。
    /// </summary>
    public static class NewOrChange
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0002";

        /// <summary>
        /// 新規。
        /// </summary>
        public static readonly int New = 1;

        /// <summary>
        /// 変更。
        /// </summary>
        public static readonly int Change = 2;
    }
}
