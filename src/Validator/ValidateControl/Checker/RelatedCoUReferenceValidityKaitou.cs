/*
 * Reports each related CoU reference from an active CoU in the latest submission unit whose ID
 * does not appear anywhere in MergedSubmissionUnit's CoU list. Only the ID is compared; the merged
 * entry's status is not examined. Last() requires at least one submission unit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.Properties;
using lanvaRen.DB.Extend.Model;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class RelatedCoUReferenceValidityKaitou : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG077";

        public RelatedCoUReferenceValidityKaitou()
        {
        }

        /// <summary>
        /// レコードの基本チェック。
        /// </summary>
        /// <returns>チェック結果</returns>
        public override ErrorInfoDto Validate()
        {
            //isSuccessをtrueとする
            bool isSuccess = true;
            // Each missing reference adds its own message, so a CoU listing the same missing ID
            // twice is reported twice.
            var messageList = new List<string>();

            //連番の最大値の提出単位のCoUXmlを使用する。
            var maxXmlModel = XmlCollectionDto.SubmissionUnitXmlDtoList.Last();

            //最新提出単位に登録されている有効なCoUをすべてチェックする。
            foreach (CoUDto cou in maxXmlModel.CoUList.Where(row => ((row.CoUStatus.DataValue == CheckDefine.CouStatusActive) && (row.RelatedCoUList.Count > 0))))
            {
                //存在の有無にかかわらず、全ての関連CoU要素でチェックを行う
                foreach (RelatedCoUDto targetRelated in cou.RelatedCoUList)
                {
                    //マージ適用となるCoUリストに関連CoUが存在しない場合エラー
                    if (!MergedSubmissionUnit.CoUList.Any(row => row.CoUId.DataValue == targetRelated.RelatedCoUId.DataValue))
                    {
                        // Checking continues after a failure so that all missing references are
                        // listed.
                        isSuccess = false;
                        // The message format takes the referring CoU's ID first and the missing
                        // related ID second.
                        messageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, targetRelated.RelatedCoUId.DataValue));
                    }
                }
            }

            //結果情報を返す。
            return CreateErrorInfo(isSuccess, messageList);
        }
    }
}
