namespace lanvaRen.DB.Model
{
    /// <summary>
    /// eCTD受付管理 
    /// </summary>
    public class MEctdReception : ModelBase
    {
        /// <summary>
        /// 申請No.
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// 申請類型
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// 回数欠損有無
        /// </summary>
        public bool? MissingNumberFlag { get; set; }

        /// <summary>
        /// 理由
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// GW受付番号
        /// </summary>
        public string GwReceptionNumber { get; set; }

        /// <summary>
        /// 最新回数
        /// </summary>
        public decimal? CurrentSequenceNumber { get; set; }

        /// <summary>
        /// 申請科相談ステータス
        /// </summary>
        public string ApplicationCounselingStatus { get; set; }

        /// <summary>
        /// 備考
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// ｅＣＴＤ版
        /// </summary>
        public string EctdVersion { get; set; }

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
