using System;

namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// 検証入力
    /// </summary>
    public class ValidationInput
    {
        /// <summary>
        /// シーケンス番号
        /// </summary>
        public int SequenceNumber { get; set; }

        /// <summary>
        /// eCTD受付番号
        /// </summary>
        public string EctdNumber { get; set; } = string.Empty;

        /// <summary>
        /// シーケンス番号
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// 業務種別
        /// </summary>
        public string BusinessType { get; set; } = string.Empty;

        /// <summary>
        /// 検証基準日
        /// </summary>
        public System.DateTime ValidationBaseDate { get; set; }

        /// <summary>
        /// インポート処理開始時刻
        /// </summary>
        public DateTime ImportStartTime { get; set; }

        /// <summary>
        /// pdfファイルを目視で確認するか
        /// </summary>
        public bool DoPdfCheck { get; set; }

        /// <summary>
        /// DB
        /// </summary>
        public lanvaRen.DB.BaseDAO.DB.DBAccess DBAccess { get; set; }

        /// <summary>
        /// Esub実体パス
        /// </summary>
        public string OriginalRootPath { get; set; } = string.Empty;

        /// <summary>
        /// Esub検証結果用コピーパス
        /// </summary>
        public string ValidationRootPath { get; set; } = string.Empty;

        /// <summary>
        /// 検証状況反映ハンドラ
        /// </summary>
        public lanvaRen.Validator.ValidationLib.OnValidationProgressChangeHandler OnValidationProgressChangeHandler { get; set; }

        /// <summary>
        /// ValidationInput コンストラクタ
        /// </summary>
        /// <param name="ectdNumber">ectd受付番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="sequence">インポート回数</param>
        /// <param name="originalRootPath">Esub実体Root名</param>
        /// <param name="validationRootPath">Esub検証用Root名</param>
        /// <param name="businessType">業務種別</param>
        /// <param name="validationBaseDate">検証基準日</param>
        /// <param name="importStartTime">DBインポート開始時刻</param>
        /// <param name="doPdfCheck">pdfファイルを目視で確認するか</param>
        /// <param name="dBAccess">DB</param>
        /// <param name="onValidationProgressChangeHandler">検証状況反映ハンドラ</param>
        public ValidationInput(string ectdNumber, int sequenceNumber, int sequence,
            string originalRootPath, string validationRootPath, string businessType, DateTime validationBaseDate, DateTime importStartTime, bool doPdfCheck, lanvaRen.DB.BaseDAO.DB.DBAccess dBAccess, lanvaRen.Validator.ValidationLib.OnValidationProgressChangeHandler onValidationProgressChangeHandler = null)
        {
            // Everything is stored as given. The string properties default to empty, but a null
            // argument here replaces that default with null.
            this.EctdNumber = ectdNumber;
            // SequenceNumber and Sequence are separate values: the parameter docs describe the
            // first as the sequence number and the second as the import count, so they must not be
            // swapped.
            this.SequenceNumber = sequenceNumber;
            this.Sequence = sequence;
            // OriginalRootPath and ValidationRootPath are separate paths, one for the submission
            // itself and one for the copy used for validation results.
            this.OriginalRootPath = originalRootPath;
            this.ValidationRootPath = validationRootPath;
            this.BusinessType = businessType;
            // ValidationBaseDate and ImportStartTime are independent values; neither is derived
            // from the other here.
            this.ValidationBaseDate = validationBaseDate;
            this.ImportStartTime = importStartTime;
            this.DoPdfCheck = doPdfCheck;
            this.DBAccess = dBAccess;
            // The handler is optional and defaults to null, so code using
            // OnValidationProgressChangeHandler must allow for it being unset.
            this.OnValidationProgressChangeHandler = onValidationProgressChangeHandler;
        }

    }
}
