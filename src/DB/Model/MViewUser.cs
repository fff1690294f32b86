using System;

namespace lanvaRen.DB.Model {

    /// <summary>
    /// ビューワーユーザーテーブルのモデルを表します。
    /// </summary>
    public class MViewUser: ModelBase {

        /// <summary>
        /// 保存先電子データID（PCT_ID）を取得・設定します。
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// ユーザーIDを取得・設定します。
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 閲覧開始日を取得・設定します。
        /// </summary>
        public DateTime? ViewStartDate { get; set; }

        /// <summary>
        /// 閲覧終了日を取得・設定します。
        /// </summary>
        public DateTime? ViewEndDate { get; set; }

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
