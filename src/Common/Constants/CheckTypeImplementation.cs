namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// チェックタイプ実装 ※CV区分を参照：CESS0014
    /// </summary>
    public static class CheckTypeImplementation
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0014";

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
