namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 取込区分 ※CV区分を参照：CESS0006
    /// </summary>
    public static class ImportCategory
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0006";

        /// <summary>
        /// ゲートウェイ
        /// </summary>
        public static readonly int Gateway = 1;

        /// <summary>
        /// eCTDWebシステム
        /// </summary>
        public static readonly int EctdWebSystem = 2;

        /// <summary>
        /// 検証ツール
        /// </summary>
        public static readonly int ValidateTool = 3;
    }
}
