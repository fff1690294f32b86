/*
 * Checks CoUs in the latest submission unit whose status matches the first two rule parameters,
 * and what it checks depends on the rule ID. Under rule 582, each such CoU whose ID is absent from
 * MergedSubmissionUnit's CoU list is reported. The report carries the latest sequence number and
 * the sequence number of the first earlier unit, in list order, that holds the same ID. Under rule
 * 583, each such CoU whose merged entry is active with StudyDataFlg false is reported. Any other
 * rule ID yields success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.DB.Extend.Model;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 該当CoU関係削除チェック
    /// </summary>
    public class CoUDeletionValidityKaitou : AbstractCheckRuleBase
    {
        /// <summary>
        /// Message for rule 582; its format takes the latest sequence number, the CoU ID and the
        /// earlier unit's sequence number, in that order.
        /// </summary>
        private static readonly string msgId1 = "C_MSG066";

        /// <summary>
        /// Message for rule 583; its format takes only the CoU ID.
        /// </summary>
        private static readonly string msgId2 = "C_MSG067";

        /// <summary>
        /// Rule IDs are kept as strings because CheckRuleID is compared through ToString().
        /// </summary>
        private static readonly string rulePreKaitou = "582";
        private static readonly string ruleStudyData = "583";

        public CoUDeletionValidityKaitou()
        {
        }

        /// <summary>
        /// 該当CoU関係削除チェック。
        /// </summary>
        /// <returns>チェック結果</returns>
        public override ErrorInfoDto Validate()
        {
            //チェック結果
            bool isSuccess = true;

            //結果メッセージ格納用
            var messageList = new List<string>();

            // Needs at least two parameters, and none may be null or empty. A null list also
            // throws, because the lifted comparison null > 1 is false. Extra parameters beyond the
            // second are still checked for emptiness but otherwise unused.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            // An ID matching neither constant skips both branches, so the check returns success
            // with no messages.
            if (CheckRuleInfoDto.CheckRuleID.ToString() == rulePreKaitou)
            {
                //該当CoUに対応
                foreach (var targetCou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => StringMatch.GetPerfectOrPartialMatch(row.CoUStatus.DataValue, CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)))
                {
                    // isHit tells whether the CoU ID survives in the merged list; only a miss
                    // produces a message.
                    bool isHit = false;
                    // Stays empty if no earlier unit holds the ID, so the message then gets an
                    // empty third argument.
                    string prevSerialNum = string.Empty; 
                    //該当CoUがマージされたCoUリスト中に存在するかを確認
                    foreach (var mergedSubmissionCou in MergedSubmissionUnit.CoUList)
                    {
                        // Identity is the CoUId value alone; status and other fields of the merged
                        // entry are ignored in this branch.
                        if (targetCou.CoUId.DataValue == mergedSubmissionCou.CoUId.DataValue)
                        {
                            isHit = true;
                            break;
                        }
                    }
                    if (!isHit)
                    {
                        //該当CoUが見つからなければ、該当CoUが存在する過去の提出単位の連番を探す
                        for (int lastIndex = 0; lastIndex < XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 1; lastIndex++)
                        {
                            // Scans indices 0 through Count-2, which excludes the latest unit
                            // itself. With three units, only indices 0 and 1 are searched, and the
                            // first hit wins.
                            if (XmlCollectionDto.SubmissionUnitXmlDtoList[lastIndex].CoUList.Any(row => row.CoUId.DataValue == targetCou.CoUId.DataValue))
                            {
                                prevSerialNum = XmlCollectionDto.SubmissionUnitXmlDtoList[lastIndex].SubmissionDto.SequenceNumber.DataValue;
                                break;

                            }
                        }
                        //メッセージ格納
                        messageList.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId1), XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SequenceNumber.DataValue, targetCou.CoUId.DataValue, prevSerialNum));
                        // Failures accumulate, so every missing CoU gets its own message rather
                        // than stopping at the first.
                        isSuccess = false;
                    }
                }
            }
            else if (CheckRuleInfoDto.CheckRuleID.ToString() == ruleStudyData)
            {
                //最新提出単位の該当CoUのうち、マージ後のCoUリストでステータスがactive且つStudyDataFlgがfalseのCoU
                var studyDataCouList = from couInfo in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList
                                       where StringMatch.GetPerfectOrPartialMatch(couInfo.CoUStatus.DataValue, CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                                       from targetCoU in (from cou in MergedSubmissionUnit.CoUList
                                                          where cou.CoUId.DataValue == couInfo.CoUId.DataValue && cou.CoUStatus.DataValue == CheckDefine.CouStatusActive && cou.StudyDataFlg == false
                                                          select couInfo)
                                       select targetCoU;

                // The inner query selects couInfo once per qualifying merged entry, so a latest
                // CoU whose ID appears twice as active and non-study in the merged list is
                // reported twice.
                foreach (var studyDataCou in studyDataCouList)
                {
                    messageList.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId2), studyDataCou.CoUId.DataValue));
                    isSuccess = false;
                }
            }

            // isSuccess is false exactly when at least one message was added.
            return CreateErrorInfo(isSuccess, messageList);
        }
    }
}
