using lanvaRen.DB.Model;

namespace lanvaRen.DB.Extend.Model
{
    /// <summary>
    /// Flattens one joined row from four tables into a single object, as grouped by the comments in
    /// the class: the check function (MCheckRule), its parameters (MCheckRuleParameter), the error
    /// categories (MErrorCategory) and the message (MCheckRuleNotification). The numeric fields are
    /// nullable decimals so that a database NULL on an outer-joined side stays distinct from zero.
    /// </summary>
    public class MCheckRuleFactory : ModelBase
    {
        #region プロパティ

        //MCheckRule property
        /// <summary>
        /// チェック関数ID
        /// </summary>
        public string CheckFunctionId { get; set; }

        /// <summary>
        /// チェック関数名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// チェック関数区分
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// チェック実装クラス
        /// </summary>
        public string CheckImplementationClass { get; set; }

        /// <summary>
        /// CF引数
        /// </summary>
        public string CfParameter { get; set; }

        // MCheckRuleParameter property
        /// <summary>
        /// チェックルールID
        /// </summary>
        public decimal? CheckRuleId { get; set; }

        /// <summary>
        /// 連絡用チェックルールID
        /// </summary>
        public string CheckRuleNotificationId { get; set; }

        /// <summary>
        /// 実行順序
        /// </summary>
        public decimal? ExecutionOrder { get; set; }

        /// <summary>
        /// チェック対象XPath
        /// </summary>
        public string VerificationTarget { get; set; }

        /// <summary>
        /// チェック対象エレメント
        /// </summary>
        public string TargetElement { get; set; }

        /// <summary>
        /// 受付不可フラグ
        /// </summary>
        public bool? ReceiptDisabledFlag { get; set; }

        /// <summary>
        /// CR引数
        /// </summary>
        public string CRParameter { get; set; }

        /// <summary>
        /// パラメータ順序
        /// </summary>
        public decimal? Paraseq { get; set; }

        /// <summary>
        /// 共通パラメータID
        /// </summary>
        public string CommonParameterId { get; set; }

        //MErrorCategory property
        /// <summary>
        /// 新医薬品向けエラーカテゴリー
        /// </summary>
        public decimal? NewDrugErrorCategory { get; set; }

        /// <summary>
        /// ジェネリック医薬品向けエラーカテゴリー
        /// </summary>
        public decimal? GenericDrugErrorCategory { get; set; }

        /// <summary>
        /// その他向けエラーカテゴリー
        /// </summary>
        public decimal? OtherErrorCategory { get; set; }

        //MCheckRuleNotification property
        /// <summary>
        /// 表示用メッセージ文言
        /// </summary>
        public string Message { get; set; }
        #endregion

    }
}
