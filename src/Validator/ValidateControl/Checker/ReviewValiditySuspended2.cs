/*
 * Reports every review in the last submission unit whose status equals
 * CheckDefine.CouStatusSuspended and whose ReviewId occurs two or more times in that unit's review
 * list. The message is formatted with the ReviewId, and one message is added per suspended entry.
 */
using System.Collections.Generic;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.Properties;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// レビュー有効性停止チェック
    /// </summary>
    public class ReviewValiditySuspended2 : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG050";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReviewValiditySuspended2()
        {

        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public override ErrorInfoDto Validate()
        {
            var isValid = true;
            var errorMsg = new List<string>();

            foreach (var targetReview in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ReviewList.Where(row => row.StatusCode.DataValue == CheckDefine.CouStatusSuspended))
            {
                // The count includes the suspended review itself. Example: IDs A (suspended) and A
                // (other status) give one message. Two suspended entries with ID A give two
                // identical messages.
                if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ReviewList.Where(row => row.ReviewId.DataValue == targetReview.ReviewId.DataValue).ToList().Count >= 2)
                {
                    isValid = false;
                    errorMsg.Add(string.Format(Resources.ResourceManager.GetString(msgId), targetReview.ReviewId.DataValue));
                }
            }
            return CreateErrorInfo(isValid, errorMsg);
        }

    }
}
