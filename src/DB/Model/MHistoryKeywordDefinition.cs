namespace lanvaRen.DB.Model
{
    /// <summary>
    /// キーワード定義情報 
    /// </summary>
    public class MHistoryKeywordDefinition : ModelBase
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
        /// ステータスコード 
        /// </summary>
        public string StatusCode { get; set; }

        /// <summary>
        /// 表示名 
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 更新モード 
        /// </summary>
        public string UpdateMode { get; set; }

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
