namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 共通パラメータ詳細マスタ 
    /// </summary>
    public class MCommonParameterDetail : ModelBase
    {
        /// <summary>
        /// 共通パラメータｲ°
        /// </summary>
        public string CommonParameterId { get; set; }

        /// <summary>
        /// パラメータ種別
        /// </summary>
        public decimal? ParameterType { get; set; }

        /// <summary>
        /// パラメータ名称
        /// </summary>
        public string ParameterName { get; set; }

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
