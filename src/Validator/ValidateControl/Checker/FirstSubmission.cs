/*
 * For each CoU or Review in the latest submission unit whose id appears only once across all
 * submission units, checks that its status value passes StringMatch.GetPerfectOrPartialMatch with
 * the first two parameters. The last parameter selects which kind of item is checked. Both
 * branches follow the same two steps: first collect the items that occur once, then test each
 * collected item and add a message naming its UUID when the test fails.
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using lanvaRen.Validator.Properties;
    using lanvaRen.Validator.ValidateControl.Model;
    using lanvaRen.Validator.ValidateControl.Util;
    using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 初回提出の際、2提出目以降で使用されている格納第UUID、審査ID以外指定の値であるか検証するクラス
    /// </summary>
    public class FirstSubmission : AbstractCheckRuleBase
    {
        #region フィールド変数

        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG102";

        /// <summary>
        /// 検証対象データ:CoUデータ
        /// </summary>
        private const string verificationTargetCodeCou = "1";

        /// <summary>
        /// 検証対象データ:審査データ
        /// </summary>
        private const string verificationTargetCodeReview = "2";

        #endregion フィールド変数

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirstSubmission()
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

            // At least three parameters, all non-empty, are needed. Indexes 0 and 1 are the match
            // arguments, and the last parameter is the target code.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // Only "1" (CoU) and "2" (Review) are accepted. Any other value throws in the default
            // case.
            string verificationTargetCode = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;
            _ = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            _ = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;

            switch (verificationTargetCode)
            {
                case verificationTargetCodeCou:
                    List<CoUDto> couList = new();
                    int targetCouCount;

                    // The latest unit is part of the list scanned below, so each count is at least
                    // 1. A count of exactly 1 means that id occurs nowhere else, including a
                    // second time in the latest unit.
                    foreach (CoUDto tergetCoU in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
                    {
                        targetCouCount = 0;
                        foreach (SubmissionUnitXmlDto submissionUnitXmlDto in XmlCollectionDto.SubmissionUnitXmlDtoList)
                        {
                            foreach (CoUDto cou in submissionUnitXmlDto.CoUList)
                            {
                                if (tergetCoU.CoUId.DataValue == cou.CoUId.DataValue)
                                {
                                    targetCouCount++;
                                }
                            }

                            // The early exit happens only after a whole unit has been scanned,
                            // once a second occurrence is certain. For example, an id found in
                            // units 1 and 3 stops at unit 3 with a count of 2 and is left out.
                            if (targetCouCount > 1)
                            {
                                break;
                            }
                        }

                        if (targetCouCount == 1)
                        {
                            couList.Add(tergetCoU);
                        }
                    }

                    foreach (CoUDto targetCou in couList)
                    {
                        // The status value is the input tested, and the two configured parameters
                        // are passed through as the match arguments.
                        if (!StringMatch.GetPerfectOrPartialMatch(targetCou.CoUStatus.DataValue, CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter))
                        {
                            isValid = false;
                            msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), "CoU", $"対象CoUのUUID：{targetCou.CoUId.DataValue}"));
                        }
                    }

                    break;

                case verificationTargetCodeReview:
                    List<ReviewDto> reviewList = new();
                    int targetReviewCount;

                    // This branch repeats the CoU counting, applied to the Review lists held in
                    // each unit's SubmissionDto and keyed by ReviewId.
                    foreach (ReviewDto tergetReview in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ReviewList)
                    {
                        targetReviewCount = 0;
                        foreach (SubmissionUnitXmlDto submissionUnitXmlDto in XmlCollectionDto.SubmissionUnitXmlDtoList)
                        {
                            foreach (ReviewDto review in submissionUnitXmlDto.SubmissionDto.ReviewList)
                            {
                                if (tergetReview.ReviewId.DataValue == review.ReviewId.DataValue)
                                {
                                    targetReviewCount++;
                                }
                            }

                            if (targetReviewCount > 1)
                            {
                                break;
                            }
                        }

                        if (targetReviewCount == 1)
                        {
                            reviewList.Add(tergetReview);
                        }
                    }

                    foreach (ReviewDto targetReview in reviewList)
                    {
                        // Reviews are tested on StatusCode, where CoUs are tested on CoUStatus.
                        if (!StringMatch.GetPerfectOrPartialMatch(targetReview.StatusCode.DataValue, CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter))
                        {
                            isValid = false;
                            msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), "Review", $"対象ReviewのUUID：{targetReview.ReviewId.DataValue}"));
                        }
                    }

                    break;
                default:
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            return CreateErrorInfo(isValid, msgList);
        }
        #endregion その他メソッド
    }
}
