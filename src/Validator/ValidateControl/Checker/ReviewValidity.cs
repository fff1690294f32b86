/*
 * Checks reviews of the latest submission unit according to the rule ID. Under rule 594, it
 * compares reviews whose status code passes the string match against the first parameter (with the
 * second as its flag) with the merged submission unit. Each one whose ID, product name, sponsor
 * organization name, ingredient list and product category list all equal a merged review is
 * reported. Under rule 595, every review present is reported without comparison. Any other rule ID
 * throws a parameter error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// @class ReviewValidity
    /// @date 2024/09/26
    /// @brief
    /// <summary>
    public class ReviewValidity : AbstractCheckRuleBase
    {
        private static readonly string msgId1 = "C_MSG079";
        private static readonly string msgId2 = "C_MSG080";
        // レビュー情報更新ルールであることを示すルールID(提出単位内判定)
        private static readonly int rule594 = 594;
        // レビュー情報更新ルールであることを示すルールID(ファイル間判定)
        private static readonly int rule595 = 595;

        /// <summary>
        /// @fn ReviewValidity
        /// @brief Constructor
        /// <summary>
        public ReviewValidity()
        { }
        /// <summary>
        /// @fn  Validate
        /// @brief バリデート処理を実施
        /// @return Validation result by ErrorInfoDto Class
        /// <summary>
        /// Review information update rule (ID:594, 595).<br />
        /// 
        /// (594) Outputs an error for each review whose status matches the parameter and whose contents are identical to the review with the same ID in the merged submission.<br />
        /// (595) Outputs an error for each review in the submission.
        /// </summary>
        public override ErrorInfoDto Validate()
        {
            var result = true;
            var errorMessages = new List<string>();

            // Because && binds tighter than ||, the two-parameter minimum applies only to rule
            // 594, while the blank-parameter test applies to any rule ID.
            if (CheckRuleInfoDto.CheckRuleID == rule594 && !(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // パラメタが未入力の場合はerr
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                    "パラメータが正しく設定されていません。");
            }
            else if (CheckRuleInfoDto.CheckRuleID != rule594 && CheckRuleInfoDto.CheckRuleID != rule595)
            {
                //意図しないパラメータの場合
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                    "チェックルールIDが正しくありません。");
            }

            //Active条件に合致するReviewのリストを作る
            List<ReviewDto> targetReviews = new List<ReviewDto>();
            if (CheckRuleInfoDto.CheckRuleID == rule594)
            {
                targetReviews = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ReviewList.Where(row => StringMatch.GetPerfectOrPartialMatch(row.StatusCode.DataValue, CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter,  CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)).ToList();
            }
            else if (CheckRuleInfoDto.CheckRuleID == rule595)
            {
                //Reviewが存在すればエラー
                targetReviews = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ReviewList;
                // Each review yields one message keyed by its review ID, so an empty review list
                // passes.
                foreach (var targetReview in targetReviews)
                {
                    result = false;
                    errorMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId2), targetReview.ReviewId.DataValue));
                }

                // Returning here keeps rule 595 out of the merged comparison below.
                return CreateErrorInfo(result, errorMessages);
            }
            //Mergeしたデータと内容が同一のものがないか
            foreach (var targetReview in targetReviews)
            {
                // The first Any only requires a merged review with the same ID, while the second
                // demands that one merged review also match every compared field.
                if (MergedSubmissionUnit.SubmissionDto.ReviewList.Any(row => row.ReviewId.DataValue == targetReview.ReviewId.DataValue) &&
                    MergedSubmissionUnit.SubmissionDto.ReviewList.Any(row =>
                        row.ReviewId.DataValue == targetReview.ReviewId.DataValue &&
                        row.ProductName.DataValue == targetReview.ProductName.DataValue &&
                        IsMatch(row.IngredientList, targetReview.IngredientList) &&
                        row.SponsorOrganizationName.DataValue == targetReview.SponsorOrganizationName.DataValue &&
                        IsMatch(row.ProductCategoryList, targetReview.ProductCategoryList)
                        ))
                {
                    //エラー
                    result = false;
                    errorMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId1), targetReview.ReviewId.DataValue));
                }
            }

            return CreateErrorInfo(result, errorMessages);
        }

        /// <summary>
        /// merge versionのリストと比較する。
        /// </summary>
        /// <param name="merge"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        bool IsMatch(List<IngredientDto> merge, List<IngredientDto> target)
        {
            // Lists of different length never match; otherwise each merge item needs some target
            // item with equal code, code system OID and name, regardless of order.
            if (merge.Count != target.Count)
            {
                return false;
            }
            // Matching runs one way, so with merge [a, a] and target [a, b] the counts are equal
            // and every merge item is found, giving true.
            return merge.All(x => target.Any(y => Compare(new List<string>() { x.Code.DataValue, x.CodeSystemOid.DataValue, x.Name.DataValue }
                , new List<string>() { y.Code.DataValue, y.CodeSystemOid.DataValue, y.Name.DataValue })));
        }


        /// <summary>
        /// merge versionのリストと比較する。
        /// </summary>
        /// <param name="merge"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        bool IsMatch(List<ProductCategoryDto> merge, List<ProductCategoryDto> target)
        {
            if (merge.Count != target.Count)
            {
                return false;
            }
            // Same rule as the ingredient overload, comparing only code and code system OID.
            return merge.All(x => target.Any(y => Compare(new List<string>() { x.Code.DataValue, x.CodeSystemOid.DataValue }
                , new List<string>() { y.Code.DataValue, y.CodeSystemOid.DataValue })));
        }
        /// <summary>
        /// 内容を比較する。
        /// </summary>
        /// <param name="dataA"></param>
        /// <param name="dataB"></param>
        /// <returns></returns>
        bool Compare(List<string> dataA, List<string> dataB)
        {
            // Values are compared position by position with ordinal string equality, so two null
            // values count as equal and a null never equals an empty string.
            return dataA.SequenceEqual(dataB);
        }
    }
}
