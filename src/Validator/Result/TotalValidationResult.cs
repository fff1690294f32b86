/*
 * Carries the outcome of validating one submission: its identifiers and dates, the parsed XML
 * collection, the evaluated rule list, the error list and the merged latest submission unit. Merge
 * folds several partial results, each holding only logical-check outcomes, into one. It then
 * orders the combined error list by rule ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.XmlControl;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.Result
{
    /// <summary>
    /// DL全体の検証結果を保持したクラスです。
    /// </summary>
    public class TotalValidationResult
    {
        /// <summary>
        /// 総括報告書番号
        /// </summary>
        public String EctdNumber { get; set; }

        /// <summary>
        /// 連番
        /// </summary>
        public int SequenceNumber { get; set; }

        /// <summary>
        /// 業務種類
        /// </summary>
        public String BusinessType { get; set; }

        /// <summary>
        /// 検証基準日
        /// </summary>
        public DateTime ValidationBaseDate { get; set; }
        
        /// <summary>
        /// インポート開始日時
        /// </summary>
        public DateTime ImportStartTime { get; set; }

        /// <summary>
        /// XMLドキュメントのリスト
        /// </summary>
        public XmlCollectionDto XmlCollection { get; set; }

        /// <summary>
        /// 評価済み検証ルール情報
        /// </summary>
        public List<ResultCheckRuleInfoDto> CheckRuleInfoList { get; set; }

        /// <summary>
        /// Emptyチェック結果
        /// </summary>
        public ValidationResultDto ValidationResult { get; set; }
        /// <summary>
        /// 検証結果
        /// </summary>
        public SubmissionUnitXmlDto LatestMergedSubmissionUnit { get; set; }

        /// <summary>
        /// 検証対象のSequence提出日
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ectdNumber">総括報告書番号</param>
        /// <param name="sequenceNumber">連番</param>
        /// <param name="businessType">業務種類</param>
        /// <param name="validationBaseDate">検証基準日（現時点日付）</param>
        /// <param name="xmlcollection">検証対象</param>
        /// <param name="checkRuleInfoList">評価済み検証ルール情報</param>
        /// <param name="validationResult">Emptyチェック結果</param>
        /// <param name="latestMergedSubmissionUnit">検証結果</param>
        /// <param name="startDate">検証対象のSequence提出日</param>
        public TotalValidationResult(String ectdNumber,
            int sequenceNumber,
            String businessType,
            DateTime validationBaseDate,
            XmlCollectionDto xmlcollection,
            List<ResultCheckRuleInfoDto> checkRuleInfoList,
            ValidationResultDto validationResult,
            SubmissionUnitXmlDto latestMergedSubmissionUnit,
            DateTime? startDate = null)
        {
            // Every argument is stored by reference, so the lists and DTOs stay shared with the
            // caller and a change made on either side is seen by both.
            this.EctdNumber = ectdNumber;
            this.SequenceNumber = sequenceNumber;
            this.BusinessType = businessType;
            this.ValidationBaseDate = validationBaseDate;
            this.XmlCollection = xmlcollection;
            this.CheckRuleInfoList = checkRuleInfoList;
            this.ValidationResult = validationResult;
            this.LatestMergedSubmissionUnit = latestMergedSubmissionUnit;
            this.StartDate = startDate;
        }

        /// <summary>
		/// 論理検証結果のみのインスタンスをマージし、全体の検証結果を1つのインスタンスにまとめます
		/// </summary>
		/// <param name="results">論理検証結果のみのインスタンス</param>
		/// <returns>マージされた全体の検証結果</returns>
		public static TotalValidationResult Merge(List<TotalValidationResult> results)
        {
            // The first non-null element becomes the accumulator itself, so Merge changes that
            // caller-owned instance and its lists in place. Each later element only adds its rule
            // info and error entries, and its other properties are ignored.
            TotalValidationResult tvr = null;
            foreach (var result in results)
            {
                if (null == tvr)
                {
                    tvr = result;
                }
                else
                {
                    // Both the accumulator and each later result need a non-null CheckRuleInfoList
                    // and ValidationResult, or these calls throw. Entries are appended in list
                    // order, so inputs with 3 and 2 errors give 5 errors before sorting.
                    tvr.CheckRuleInfoList.AddRange(result.CheckRuleInfoList);
                    tvr.ValidationResult.ErrorInfoList.AddRange(result.ValidationResult.ErrorInfoList);
                }
            }
            //チェックルールID順にソートし直す
            var oldItems = tvr.ValidationResult.ErrorInfoList.OrderBy(err => err.CheckRuleID).ToList();
            // The sorted copy replaces the list reference, so any caller still holding the old
            // ErrorInfoList keeps the unsorted list.
            tvr.ValidationResult.ErrorInfoList = oldItems;

            // The returned object is the same instance as the first non-null element of results.
            return tvr;
        }
    }
}
