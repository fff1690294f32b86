using System;
namespace lanvaRen.DB.Model
{
    /// <summary>
    /// チェック規格パラメータマスタ 
    /// </summary>
    public class MCheckRuleParameter : ModelBase
    {
        /// <summary>
        /// チェック規格ID
        /// </summary>
        public decimal? CheckRuleId { get; set; }

        /// <summary>
        /// チェック規格パラメータ個別番号
        /// </summary>
        public decimal? Sequence { get; set; }

        /// <summary>
        /// 履歴番号_ルール単位
        /// </summary>
        public decimal? HistoryId { get; set; }

        /// <summary>
        /// パラメータ情報
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// 有効開始日
        /// </summary>
        public Nullable<DateTime> EffectiveStartDate { get; set; }

        /// <summary>
        /// 有効終了日
        /// </summary>
        public Nullable<DateTime> EffectiveEndDate { get; set; }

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
