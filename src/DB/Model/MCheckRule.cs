namespace lanvaRen.DB.Model
{
    /// <summary>
    /// チェック規格共通マスタ 
    /// </summary>
    public class MCheckRule : ModelBase
    {
        /// <summary>
        /// チェック規格ID
        /// </summary>
        public decimal? CheckRuleId { get; set; }

        /// <summary>
        /// チェック機能ID
        /// </summary>
        public string CheckFunctionId { get; set; }

        /// <summary>
        /// チェック規格通知ID
        /// </summary>
        public string CheckRuleNotificationId { get; set; }

        /// <summary>
        /// 実行順序
        /// </summary>
        public decimal? ExecutionOrder { get; set; }

        /// <summary>
        /// 検証対象
        /// </summary>
        public string VerificationTarget { get; set; }

        /// <summary>
        /// 対象要素
        /// </summary>
        public string TargetElement { get; set; }

        /// <summary>
        /// チェック概要
        /// </summary>
        public string CheckOverview { get; set; }

        /// <summary>
        /// チェック詳細
        /// </summary>
        public string CheckDetail { get; set; }

        /// <summary>
        /// 前提条件
        /// </summary>
        public string Precondition { get; set; }

        /// <summary>
        /// 留意事項
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// パラメータ数（詳細）
        /// </summary>
        public decimal? ParameterCountDetail { get; set; }

        /// <summary>
        /// パラメータ数（事前）
        /// </summary>
        public decimal? ParameterCountPre { get; set; }

        /// <summary>
        /// 適用フラグ（回数側登録時）
        /// </summary>
        public bool? ApplyingFlagOnInitial { get; set; }

        /// <summary>
        /// 適用フラグ（訂正等情報登録時）
        /// </summary>
        public bool? ApplyingFlagOnRevision { get; set; }

        /// <summary>
        /// 適用フラグ（eCTD要件：添付資料）
        /// </summary>
        public bool? ApplyingFlagForEctdA { get; set; }

        /// <summary>
        /// 適用フラグ（eCTD要件：審査情報）
        /// </summary>
        public bool? ApplyingFlagForEctdB { get; set; }

        /// <summary>
        /// 適用フラグ（eCTD要件：STF）
        /// </summary>
        public bool? ApplyingFlagForEctdC { get; set; }

        /// <summary>
        /// 適用フラグ（申請ライフサイクル）
        /// </summary>
        public bool? ApplyingFlagForApplicationLifecycle { get; set; }

        /// <summary>
        /// 適用フラグ（回答ライフサイクル）
        /// </summary>
        public bool? ApplyingFlagForAnswerLifecycle { get; set; }

        /// <summary>
        /// 個別適用カテゴリ
        /// </summary>
        public decimal? ApplyingCategory { get; set; }

        /// <summary>
        /// エラーカテゴリ変更可フラグ
        /// </summary>
        public bool? ErrorCategoryChangeDisabledFlag { get; set; }

        /// <summary>
        /// 受付時チェック可フラグ
        /// </summary>
        public bool? ReceiptDisabledFlag { get; set; }

        /// <summary>
        /// 任意実行可フラグ
        /// </summary>
        public bool? ToolDisabledFlag { get; set; }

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
