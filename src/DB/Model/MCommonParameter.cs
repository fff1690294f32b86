using System;
namespace lanvaRen.DB.Model
{
    /// <summary>
    /// 共通パラメータマスタ 
    /// </summary>
    public class MCommonParameter : ModelBase
    {
        /// <summary>
        /// 共通パラメータｲ°
        /// </summary>
        public string CommonParameterId { get; set; }

        /// <summary>
        /// 共通パラメータ履歴番号
        /// </summary>
        public decimal? CommonParameterHistoryId { get; set; }

        /// <summary>
        /// パラメータ情報
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// メッセージ
        /// </summary>
        public string Message { get; set; }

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
