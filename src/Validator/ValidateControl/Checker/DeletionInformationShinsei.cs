/*
 * Like the answer-side rule, this matches each CoU of the latest submission unit by ID against the
 * merged unit and reports the sequence number of an earlier unit that relates to it or holds it as
 * suspended. Here checkCou looks only at units whose code is "jp_ctd". It scans forward from index
 * 0 over every unit except the last, and returns the first, oldest, match.
 */
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class DeletionInformationShinsei : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG097";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeletionInformationShinsei()
        {
        }

        /// <summary>
        /// Loops over the latest unit's CoUs and the merged CoUs, and adds at most one message per
        /// CoU, with the serial number, the earlier sequence number and the CoU ID.
        /// </summary>
        public override ErrorInfoDto Validate()
        {
            var result = true;
            var msgParameters = new List<string>();
            foreach (CoUDto cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
            {
                foreach (CoUDto mergedCou in MergedSubmissionUnit.CoUList)
                {
                    var checkResult = string.Empty;
                    if (cou.CoUId.DataValue == mergedCou.CoUId.DataValue)
                    {
                        checkResult = checkCou(mergedCou);
                    }

                    if (!string.IsNullOrEmpty(checkResult))
                    {
                        msgParameters.Add(string.Format(Resources.ResourceManager.GetString(msgId), SubmissionSerialNum.ToString(), checkResult, cou.CoUId.DataValue));
                        result = false;
                        // Stops at the first hit so that each CoU gets only one message.
                        break;
                    }
                }
            }

            return CreateErrorInfo(result, msgParameters);
        }

        /// <summary>
        /// 捺印対象CoUをチェックする
        /// </summary>
        /// <param name="cou">CoU</param>
        /// <returns>チェック結果</returns>
        private string checkCou(CoUDto cou)
        {
            // Oldest first; the upper bound Count - 1 leaves out the latest unit, which is the one
            // under check.
            for (int i = 0; i < XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 1; i++)
            {
                // Submission units with any other code are ignored here.
                if (XmlCollectionDto.SubmissionUnitXmlDtoList[i].SubmissionUnitCode.DataValue == "jp_ctd")
                {
                    foreach (CoUDto couji in XmlCollectionDto.SubmissionUnitXmlDtoList[i].CoUList)
                    {
                        // Within one unit, a CoU that relates to the target and a suspended CoU
                        // with the same ID are both reported, whichever comes first in CoUList.
                        if (couji.RelatedCoUList.Any(row => row.RelatedCoUId.DataValue == cou.CoUId.DataValue))
                        {
                            return XmlCollectionDto.SubmissionUnitXmlDtoList[i].SubmissionDto.SequenceNumber.DataValue;
                        }
                        else if (cou.CoUId.DataValue == couji.CoUId.DataValue && couji.CoUStatus.DataValue == CheckDefine.CouStatusSuspended)
                        {
                            return XmlCollectionDto.SubmissionUnitXmlDtoList[i].SubmissionDto.SequenceNumber.DataValue;
                        }
                    }
                }
            }

            // An empty string means no earlier jp_ctd unit was found, so no message is added.
            return string.Empty;
        }
    }
}
