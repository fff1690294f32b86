using System;

namespace lanvaRen.DB.Model {

    /// <summary>
    /// 検証結果保存テーブルのモデルを表します。
    /// </summary>
    public class MVerficationResultStorage: ModelBase {

        /// <summary>
        /// eCTD受付番号を取得・設定します。
        /// </summary>
        public string EctdReceptionNumber { get; set; }

        /// <summary>
        /// 連番を取得・設定します。
        /// </summary>
        public Decimal? SerialNumber { get; set; }

        /// <summary>
        /// 申請シリアル番号を取得・設定します。
        /// </summary>
        public Decimal? SubmissionSerialNumber { get; set; }

        /// <summary>
        /// 初版改訂フラグを取得・設定します。
        /// </summary>
        public string FirstEditionRevised { get; set; }

        /// <summary>
        /// ライフサイクル区分を取得・設定します。
        /// </summary>
        public string LifeCycleType { get; set; }

        /// <summary>
        /// 精査結果を取得・設定します。
        /// </summary>
        public string ValidationResult { get; set; }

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
