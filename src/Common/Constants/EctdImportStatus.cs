namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 取込状態 ※CV区分を参照：CESS0005
    /// </summary>
    public static class EctdImportStatus
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0005";

        /// <summary>
        /// 検証可能
        /// </summary>
        public static readonly string Validatable = "00";

        /// <summary>
        /// 検証中
        /// </summary>
        public static readonly string Validating = "01";

        /// <summary>
        /// 判定待ち
        /// </summary>
        public static readonly string AwaitingJudgment = "02";

        /// <summary>
        /// 取込中
        /// </summary>
        public static readonly string Importing = "03";

        /// <summary>
        /// 削除中
        /// </summary>
        public static readonly string Deleting = "04";

        /// <summary>
        /// 受領済み
        /// </summary>
        public static readonly string Received = "05";

        /// <summary>
        /// 受領不可
        /// </summary>
        public static readonly string Unacceptable = "06";

        /// <summary>
        /// 取込中止
        /// </summary>
        public static readonly string ImportationCancelled = "07";
    }
}
