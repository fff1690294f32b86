using System;

namespace lanvaRen.DB.Model {

    /// <summary>
    /// ビューワー閲覧グループテーブルのモデルを表します。
    /// </summary>
    public class MViewGroup: ModelBase {

        /// <summary>
        /// 業務区分を取得・設定します。
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// グループIDを取得・設定します。
        /// </summary>
        public Decimal? GroupId { get; set; }

        /// <summary>
        /// 有効開始日を取得・設定します。
        /// </summary>
        public DateTime? EffectuationDate { get; set; }

        /// <summary>
        /// 有効終了日を取得・設定します。
        /// </summary>
        public DateTime? LapseDate { get; set; }

        /// <summary>
        /// 備考を取得・設定します。
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// 作成者IDを取得・設定します。
        /// </summary>
        public string CreateUserId { get; set; }

        /// <summary>
        /// 作成機能IDを取得・設定します。
        /// </summary>
        public string CreateFunctionId { get; set; }

        /// <summary>
        /// 更新者IDを取得・設定します。
        /// </summary>
        public string UpdateUserId { get; set; }

        /// <summary>
        /// 更新機能IDを取得・設定します。
        /// </summary>
        public string UpdateFunctionId { get; set; }

        /// <summary>
        /// レコードのバージョンを取得・設定します。
        /// </summary>
        public object RowVersion { get; set; }
    }
}
