namespace lanvaRen.DB.Model
{
    /// <summary>
    /// まとめコード可用能（仮照）マスタ 
    /// </summary>
    public class MCouKeywordRelated : ModelBase
    {
        /// <summary>
        /// CVID
        /// </summary>
        public decimal? CvId { get; set; }

        /// <summary>
        /// まとめコードコード値
        /// </summary>
        public string CouCdCodeValue { get; set; }

        /// <summary>
        /// 関連キーワード種別
        /// </summary>
        public string RelatedKeywordType { get; set; }

        /// <summary>
        /// 必須／任意
        /// </summary>
        public string Optionality { get; set; }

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
