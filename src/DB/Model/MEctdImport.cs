using System;

namespace lanvaRen.DB.Model
{
    /// <summary>
    /// eCTDの取り込みにおける内部情報を取得するテーブル 
    /// </summary>
    public class MEctdImport : ModelBase
    {
        /// <summary>
        /// 申請No. 
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// 連番
        /// </summary>
        public decimal? SequenceNumber { get; set; }

        /// <summary>
        /// Sequence
        /// </summary>
        public decimal? Sequence { get; set; }

        /// <summary>
        /// 開始日時
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// 終了日時
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 連携カテゴリ
        /// </summary>
        public decimal? Category { get; set; }

        /// <summary>
        /// 連携ステータス
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 連携データ複製データ
        /// </summary>
        public string DataCopy { get; set; }

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        public decimal? FileSize { get; set; }

        /// <summary>
        /// 検証結果
        /// </summary>
        public string ValidationResult { get; set; }

        /// <summary>
        /// 連携データUUID重複有無
        /// </summary>
        public bool? UuidDuplicated { get; set; }

        /// <summary>
        /// 受付判定結果
        /// </summary>
        public string ReceiptJudgementResult { get; set; }

        /// <summary>
        /// 受付判定理由
        /// </summary>
        public string ReceiptJudgementReason { get; set; }

        /// <summary>
        /// 結果報告書ファイルパス
        /// </summary>
        public string ResultReportPath { get; set; }

        /// <summary>
        /// study data単位の検証を行う
        /// </summary>
        public bool ValidateStudyData { get; set; }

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

    }  // class
}  //namespace
