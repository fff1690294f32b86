namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// データコピー結果 ※CV区分を参照：CESS0019
    /// </summary>
    public static class DataCopy
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0019";

        /// <summary>
        /// OK
        /// </summary>
        public static readonly string OK = "1";

        /// <summary>
        /// NG
        /// </summary>
        public static readonly string NG = "2";

        /// <summary>
        /// 作業キャンセル
        /// </summary>
        public static readonly string Cancelled = "3";
    }
}
