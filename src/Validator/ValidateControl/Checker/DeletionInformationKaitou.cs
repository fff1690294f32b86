/*
 * For each CoU in the latest submission unit, finds the merged CoU with the same ID and asks
 * checkCou whether an earlier submission unit relates to it or records it as suspended. The
 * sequence number of that earlier unit goes into one message per affected CoU. checkCou first uses
 * MergedSubmissionUnit to decide whether such a relation or suspension exists at all, then scans
 * the submission unit list backward for the unit that holds it. XmlCollectionDto,
 * MergedSubmissionUnit and SubmissionSerialNum come from the base class.
 */
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class DeletionInformationKaitou : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG098";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeletionInformationKaitou()
        {
        }

        /// <summary>
        /// 回答による削除申し立て情報の存在チェックルールを実行する
        /// </summary>
        /// <returns>エラー情報格納クラス</returns>
        public override ErrorInfoDto Validate()
        {
            var result = true;
            var msgParameters = new List<string>();
            // Last() throws InvalidOperationException if no submission unit is loaded.
            foreach (CoUDto cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
            {
                foreach (CoUDto mergedCou in MergedSubmissionUnit.CoUList)
                {
                    var checkResult = string.Empty;
                    if (cou.CoUId.DataValue == mergedCou.CoUId.DataValue)
                    {
                        // checkCou is called only for the merged CoU with the same ID; the result
                        // stays empty for every other pair.
                        checkResult = this.checkCou(mergedCou);
                    }

                    if (!string.IsNullOrEmpty(checkResult))
                    {
                        msgParameters.Add(string.Format(Resources.ResourceManager.GetString(msgId), SubmissionSerialNum.ToString(), checkResult, cou.CoUId.DataValue));
                        result = false;
                        // One message per CoU is enough, so the inner loop stops at the first hit.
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
            var count = XmlCollectionDto.SubmissionUnitXmlDtoList.Count;
            foreach (CoUDto mergedCou in MergedSubmissionUnit.CoUList)
            {
                // 過去の申請で、「関連する操作対象文書情報」が存在する場合
                if (mergedCou.RelatedCoUList.Any(row => row.RelatedCoUId.DataValue == cou.CoUId.DataValue))
                {
                    // The scan runs from the second-to-last unit down to index 1, so the latest
                    // unit and index 0 are never scanned; with 4 units i takes 2 then 1. With
                    // fewer than 3 units the loop never runs and no sequence number is found.
                    for (int i = count - 2; i > 0; i--)
                    {
                        // Returns the most recent earlier unit that relates any CoU to this one.
                        if (XmlCollectionDto.SubmissionUnitXmlDtoList[i].CoUList.Any(x => x.RelatedCoUList.Any(y => y.RelatedCoUId.DataValue == cou.CoUId.DataValue)))
                        {
                            return XmlCollectionDto.SubmissionUnitXmlDtoList[i].SubmissionDto.SequenceNumber.DataValue;
                        }
                    }
                }

                // 過去の申請で、「操作対象文書情報」「操作対象文書ステータスコード情報」＝中止の場合
                if (cou.CoUId.DataValue == mergedCou.CoUId.DataValue && mergedCou.CoUStatus.DataValue == CheckDefine.CouStatusSuspended)
                {
                    // The same backward scan is used for the suspended case, looking for a unit
                    // that contains the CoU ID itself.
                    for (int i = count - 2; i > 0; i--)
                    {
                        if (XmlCollectionDto.SubmissionUnitXmlDtoList[i].CoUList.Any(x => x.CoUId.DataValue == cou.CoUId.DataValue))
                        {
                            return XmlCollectionDto.SubmissionUnitXmlDtoList[i].SubmissionDto.SequenceNumber.DataValue;
                        }
                    }
                }
            }

            // An empty string tells Validate that no message is needed for this CoU.
            return string.Empty;
        }
    }
}
