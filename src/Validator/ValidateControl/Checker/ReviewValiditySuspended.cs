/*
 * Reports each active review in the latest submission unit whose ID belongs to a review with
 * suspended status in the merged submission unit. One message with the review ID is added per such
 * active review, and the check passes only when none is found.
 */
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// @class ReviewValiditySuspended
    /// @date 2024/09/26
    /// @brief
    /// <summary>
    public class ReviewValiditySuspended : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG082";

        /// <summary>
        /// @fn ReviewValiditySuspended
        /// @brief Constructor
        /// <summary>
        public ReviewValiditySuspended()
        { }

        /// <summary>
        /// @fn  Validate
        /// @brief バリデート処理を実施
        /// @return Validation result by ErrorInfoDto Class
        /// <summary>
        /// Review information update rule (ID:596).<br />
        /// 
        /// statusCodeがactiveのReviewについて、mergeしたデータで同じIDのReviewのstatusCodeがsuspendedであればエラーとする。<br />
        /// </summary>

        public override ErrorInfoDto Validate()
        {
            #region Variables

            var result = true;
            var errorMessages = new List<string>();

            #endregion

            // Reviews with any other status, including a null status, are not examined.
            var targetReviews = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ReviewList
                .Where(row => row.StatusCode.DataValue == CheckDefine.CouStatusActive);
            foreach (var targetReview in targetReviews)
            {
                // Only the merged data is searched, so a suspended review that appears in the
                // latest unit alone does not trigger the error.
                if (MergedSubmissionUnit.SubmissionDto.ReviewList.Any(row =>
                    row.ReviewId.DataValue==targetReview.ReviewId.DataValue &&
                    row.StatusCode.DataValue == CheckDefine.CouStatusSuspended))
                {
                    result = false;
                    errorMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), targetReview.ReviewId.DataValue));
                }
            }

            // With no active reviews or an empty merged list, the result stays true and the
            // message list stays empty.
            return CreateErrorInfo(result, errorMessages);
        }
    }
}
