namespace lanvaRen.DB.Model
{
    /// <summary>
    /// チェック機能マスタ 
    /// </summary>
    public class MCheckFunction : ModelBase
    {
        /// <summary>
        /// チェック機能ID
        /// </summary>
        public string CheckFunctionId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// カテゴリ
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// チェック機能
        /// </summary>
        public string CheckImplementationClass { get; set; }

        /// <summary>
        /// パラメータ
        /// </summary>
        public string Parameter { get; set; }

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
