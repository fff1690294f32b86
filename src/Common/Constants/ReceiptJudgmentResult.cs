namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 受信判定結果 ※CV区分を参照：CESS0008
    /// </summary>
    public static class ReceiptJudgmentResult
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0008";

        /// <summary>
        /// 受領可
        /// </summary>
        public static readonly int Acceptable = 1;

        /// <summary>
        /// 受領不可
        /// </summary>
        public static readonly int Unacceptable = 2;
    }
}
