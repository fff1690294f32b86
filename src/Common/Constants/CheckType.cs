namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// チェックタイプ ※CV区分を参照：CESS0012
    /// </summary>
    public static class CheckType
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0012";

        /// <summary>
        /// メイン
        /// </summary>
        public static readonly int Main = 1;

        /// <summary>
        /// 回収
        /// </summary>
        public static readonly int Previous = 2;
    }
}
