/*
 * Selects the CoU entries in the latest submission unit whose CoUStatus matches a configured
 * value, then compares each one with the whole CoU list. A message naming the selected id is added
 * when a second entry has the same id, or when any entry's related list points at that id. All
 * messages go into one result via CreateErrorInfo.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.Properties;
using System.Linq;
using System.Collections.Generic;
using lanvaRen.Validator.ValidateControl;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class CoUValiditySuspended : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG030";

        public CoUValiditySuspended()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool validateResult = true;
            var validationMsgList = new List<string>();
            // パラメータのNullまたは要素数チェック
            if ((CheckRuleInfoDto.CheckRuleParameterDtoList?.Count ?? 0) <= 1
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // パラメータ値を格納
            string specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            // At least two non-empty parameters are required: the first is the status value to
            // match, and the second is the flag passed to StringMatch.GetPerfectOrPartialMatch.
            string flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;

            // パラメータ値に対して、Validationの対象になるものを格納
            var targetCoUDtoList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList
                .Where(cou => StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, specifiedValue,flag)).ToList();

            foreach (var targetCou in targetCoUDtoList)
            {
                // 順序条件 :同一CoU参照
                int childNum = 0;
                foreach (var cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
                {
                    // 定義値と参照子一致をチェック
                    if (targetCou.CoUId.DataValue == cou.CoUId.DataValue)
                    {
                        childNum++;
                    }
                    // The selected entry is itself in the list and counts once, so the count only
                    // exceeds one when another entry shares its id. The duplicate is then reported
                    // once, and the scan for that entry stops.
                    if (childNum > 1)
                    {
                        validateResult = false;
                        validationMsgList.Add(
                            string.Format(Resources.ResourceManager.GetString(msgId)
                                         , targetCou.CoUId.DataValue));
                        break;
                    }

                    // 順序条件：循環参照
                    foreach (var relatedCouRow in cou.RelatedCoUList.Where(row => targetCou.CoUId.DataValue == row.RelatedCoUId.DataValue))
                    {
                        validateResult = false;
                        validationMsgList.Add(
                            string.Format(Resources.ResourceManager.GetString(msgId)
                                         , targetCou.CoUId.DataValue));
                        // This break only leaves the related-list loop, and the scan goes on to
                        // the next entry. Each entry pointing at the selected id therefore adds
                        // its own message, including the selected entry if it lists its own id.
                        break;
                    }
                }
            }
            return CreateErrorInfo(validateResult, validationMsgList);
        }
    }
}
