namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// チェックタイプ画面表示 ※CV区分を参照：CESS0013
    /// </summary>
    public static class CheckTypeDisplay
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0013";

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
