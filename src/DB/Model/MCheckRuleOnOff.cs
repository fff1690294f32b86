using System;
namespace lanvaRen.DB.Model
{
    /// <summary>
    /// チェック規格適用ON/OFFマスタ 
    /// </summary>
    public class MCheckRuleOnOff : ModelBase
    {
        /// <summary>
        /// チェック規格ID
        /// </summary>
        public decimal? CheckRuleId { get; set; }

        /// <summary>
        /// チェック規格個別番号
        /// </summary>
        public decimal? CheckRuleSequence { get; set; }

        /// <summary>
        /// ON/OFF（新医生物）
        /// </summary>
        public bool? NewDrugOnOffFlag { get; set; }

        /// <summary>
        /// ON/OFF（変更系）
        /// </summary>
        public bool? GenericDrugOnOffFlag { get; set; }

        /// <summary>
        /// ON/OFF（その他）
        /// </summary>
        public bool? OtherOnOffFlag { get; set; }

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
