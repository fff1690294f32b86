namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 理由コード 
    /// </summary>
    public class MHistoryReasonCode : ModelBase
    {
        /// <summary>
        /// コード 
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// コードシステム 
        /// </summary>
        public string CodeSystem { get; set; }

        /// <summary>
        /// 申請No. 
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// 連番 
        /// </summary>
        public decimal? SequenceNumber { get; set; }

        /// <summary>
        /// 申請参照情報ID 
        /// </summary>
        public string ApplicationReferenceId { get; set; }

        /// <summary>
        /// 作成者 
        /// </summary>
        public string CreateUserId { get; set; }

        /// <summary>
        /// 作成機能 
        /// </summary>
        public string CreateFunctionId { get; set; }

        /// <summary>
        /// 更新者 
        /// </summary>
        public string UpdateUserId { get; set; }

        /// <summary>
        /// 更新機能 
        /// </summary>
        public string UpdateFunctionId { get; set; }

        /// <summary>
        /// 更新日数（排他用） 
        /// </summary>
        public object RowVersion { get; set; }
    }
}
