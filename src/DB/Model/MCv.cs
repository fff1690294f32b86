using System;
namespace lanvaRen.DB.Model
{
    /// <summary>
    /// ＣＶ情報マスタ 
    /// </summary>
    public class MCv : ModelBase
    {
        /// <summary>
        /// CVID
        /// </summary>
        public decimal? CvId { get; set; }

        /// <summary>
        /// OID
        /// </summary>
        public string Oid { get; set; }

        /// <summary>
        /// CVカテゴリ
        /// </summary>
        public decimal? CvCategory { get; set; }

        /// <summary>
        /// CodeSystemName
        /// </summary>
        public string CodeSystemName { get; set; }

        /// <summary>
        /// Genericodeバージョン
        /// </summary>
        public decimal? GenericodeVersion { get; set; }

        /// <summary>
        /// 備考
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// CV種別
        /// </summary>
        public decimal? CvType { get; set; }

        /// <summary>
        /// キーワード種別１
        /// </summary>
        public string KeywordType1 { get; set; }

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
