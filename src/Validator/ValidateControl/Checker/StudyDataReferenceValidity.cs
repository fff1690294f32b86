/*
 * Detects active study-data CoUs in the latest submission unit whose reference target is also
 * referenced by another active CoU once the submission history is taken into account. Validate
 * picks the latest unit's study CoUs that are active and have an empty UpdateMode. It then builds
 * a combined view, which is the latest unit alone for the first submission and otherwise a merge
 * of MergedSubmissionUnit with the latest unit. Any ReferenceId held by more than one active CoU
 * in that view is reported, with the CoU id and the referenced document's path.
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using lanvaRen.DB.Extend.Model;
    using lanvaRen.Validator.Properties;
    using lanvaRen.Validator.ValidateControl.Model;
    using lanvaRen.Validator.ValidateControl.Util;
    using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 統合された試験データ参照の妥当性を検証するクラス
    /// </summary>
    public class StudyDataReferenceValidity : AbstractCheckRuleBase
    {
        #region フィールド変数

        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG103";

        #endregion フィールド変数

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StudyDataReferenceValidity()
        {
        }

        #endregion 初期化

        #region その他メソッド
        /// <summary>
        /// 検証
        /// </summary>
        /// <returns>検証結果</returns>
        public override ErrorInfoDto Validate()
        {
            bool isValid = true;
            List<string> msgList = new List<string>();

            // A CoU with any UpdateMode value is left out, so only CoUs without an UpdateMode
            // value are checked.
            IEnumerable<CoUDto> activeCouList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last()
                .GetStudyCoU()
                .Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && string.IsNullOrEmpty(row.UpdateMode.DataValue));

            // With no such CoUs there is nothing to compare, and the rule passes at once.
            if (activeCouList.Count() < 1)
            {
                return CreateErrorInfo(isValid, msgList);
            }

            // Both inputs go through DeepCopy before the merge. The MergeEach arguments are passed
            // exactly as shown.
            SubmissionUnitXmlDto beforeSubmissionUnit = SubmissionSerialNum == 1 ? XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DeepCopy() : CheckPreparation.MergeEach(new() { MergedSubmissionUnit.DeepCopy(), XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DeepCopy() }, new(null, 0), 0, 2);

            foreach (CoUDto targetCou in activeCouList)
            {
                // The target CoU is itself part of the combined view, so a count above 1 means at
                // least one other active CoU shares its ReferenceId.
                if (beforeSubmissionUnit?.CoUList.Count(cou => cou.ReferenceId.DataValue == targetCou.ReferenceId.DataValue && cou.CoUStatus.DataValue == CheckDefine.CouStatusActive) > 1)
                {
                    // The document is looked up by a DocumentId equal to the ReferenceId. If no
                    // document matches, the message gets an empty path.
                    string docPath = beforeSubmissionUnit?.DocumentList.FirstOrDefault(row => row.DocumentId.DataValue == targetCou.ReferenceId.DataValue)?.DocumentPath.DataValue;
                    isValid = false;
                    msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), targetCou.CoUId.DataValue, docPath ?? string.Empty));
                }
            }

            return CreateErrorInfo(isValid, msgList);
        }
        #endregion その他メソッド
    }
}
