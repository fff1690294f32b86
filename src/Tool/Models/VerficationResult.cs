namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// 検証結果
    /// </summary>
    public class VerficationResult
    {
        /// <summary>
        /// eCTD受付番号
        /// </summary>
        public string EctdReceptionNumber { get; set; }

        /// <summary>
        /// シーケンス番号
        /// </summary>
        public int? SubmissionSerialNumber { get; set; }

        /// <summary>
        /// 初版受領時の兆候
        /// </summary>
        public string FirstEditionReviced { get; set; }

        /// <summary>
        /// ライフサイクル種類
        /// </summary>
        public string LifeCycleType { get; set; }

        /// <summary>
        /// 検証結果
        /// </summary>
        public string ValidationResult { get; set; }
    }
}
