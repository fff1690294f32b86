namespace lanvaRen.DB.Model
{
    /// <summary>
    /// チェック規格パラメータ詳細マスタ 
    /// </summary>
    public class MCheckRuleParameterDetail : ModelBase
    {
        /// <summary>
        /// チェック規格ID
        /// </summary>
        public decimal? CheckRuleId { get; set; }

        /// <summary>
        /// チェック規格パラメータ個別番号
        /// </summary>
        public decimal? CheckRuleParameterSequence { get; set; }

        /// <summary>
        /// パラメータ種別
        /// </summary>
        public decimal? ParameterType { get; set; }

        /// <summary>
        /// パラメータ名称
        /// </summary>
        public string ParameterDescription { get; set; }

        /// <summary>
        /// 操作可能フラグ
        /// </summary>
        public bool? OperatableFlag { get; set; }

        /// <summary>
        /// 入力チェックフラグ
        /// </summary>
        public bool? CheckFlag { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        public decimal? DisplaySequence { get; set; }

        /// <summary>
        /// 共通パラメータｲ°
        /// </summary>
        public string CommonParameterId { get; set; }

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
