namespace lanvaRen.DB.Model
{
    /// <summary>
    /// コードマスタ 
    /// </summary>
    public class MCvCode : ModelBase
    {
        /// <summary>
        /// CVID
        /// </summary>
        public decimal? CvId { get; set; }

        /// <summary>
        /// コード値
        /// </summary>
        public string CodeValue { get; set; }

        /// <summary>
        /// キーワード種別
        /// </summary>
        public string KeywordType2 { get; set; }

        /// <summary>
        /// 表示名
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 表示名（英語）
        /// </summary>
        public string DisplayNameEn { get; set; }

        /// <summary>
        /// 表示名（日本語）
        /// </summary>
        public string DisplayNameJp { get; set; }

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
