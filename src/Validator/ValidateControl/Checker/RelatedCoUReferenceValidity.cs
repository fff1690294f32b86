/*
 * For every active CoU in the latest submission unit that lists related CoUs, checks each related
 * CoU ID against earlier units and against the merged CoU list. C_MSG074 is reported when no
 * earlier unit ever held the ID. C_MSG075 is reported when the merged list holds the ID but none
 * of those entries is active. It is also reported when the merged list lacks the ID and the newest
 * earlier unit holding it has no active entry. Selection uses CheckDefine.CouStatusActive, while
 * the status checks use IchContextOfUseStatus.Codes.Active.
 */
using lanvaRen.Common.Constants.CV;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class RelatedCoUReferenceValidity : AbstractCheckRuleBase
    {
        public RelatedCoUReferenceValidity() { }

        /// <summary>
        /// レコードの基本チェック。
        /// </summary>
        /// <returns>チェック結果</returns>
        public override ErrorInfoDto Validate()
        {
            // Collects one message per problematic related reference; the result succeeds only if
            // it stays empty.
            List<string> messageList = new List<string>();

            //一番初めの提出単位が最新なら解消対象なし
            if (XmlCollectionDto.SubmissionUnitXmlDtoList.Count <= 1)
            {
                // With zero or one submission unit there is no earlier unit to refer to, so the
                // check passes.
                return CreateErrorInfo(messageList.Count == 0, messageList);
            }

            //連番の最大値の提出単位のCoUXmlを使用する。
            SubmissionUnitXmlDto maxXmlModel = XmlCollectionDto.SubmissionUnitXmlDtoList.Last();

            //最新提出単位に登録されている有効なCoUをすべてチェックする。
            foreach (var cou in maxXmlModel.CoUList.Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && row.RelatedCoUList.Count > 0))
            {
                //存在の有無にかかわらず、全ての関連CoU要素でチェックを行う
                foreach (var relatedCou in cou.RelatedCoUList)
                {
                    // ValidateRelatedCou returns null for a valid reference, so only problems are
                    // added.
                    string errorMessage = ValidateRelatedCou(cou, relatedCou);
                    if (errorMessage != null)
                    {
                        messageList.Add(errorMessage);
                    }
                }
            }

            //結果情報を返す。
            return CreateErrorInfo(messageList.Count == 0, messageList);
        }

        /// <summary>
        /// 関連CoUの存否をチェックする
        /// </summary>
        /// <param name="targetCou"></param>
        /// <param name="targetRelatedCou"></param>
        /// <returns>不整合があるならメッセージを返却</returns>
        private string ValidateRelatedCou(CoUDto targetCou, RelatedCoUDto targetRelatedCou)
        {
            // Every unit except the latest, in list order. It is rebuilt on each call, so the cost
            // grows with the number of related references.
            List<SubmissionUnitXmlDto> pastSubmissionUnitXmls = XmlCollectionDto.SubmissionUnitXmlDtoList.Take(XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 1).ToList();

            //過去提出単位にRelatedCouが存在しないなら
            if (!pastSubmissionUnitXmls.Any(pastSubmissionUnit => pastSubmissionUnit.CoUList.Any(pastCou => pastCou.CoUId.DataValue == targetRelatedCou.RelatedCoUId.DataValue)))
            {
                // Existence in some earlier unit is required before status is considered at all.
                return string.Format(Properties.Resources.C_MSG074, targetCou.CoUId.DataValue, targetRelatedCou.RelatedCoUId.DataValue);
            }

            //マージ適用されるCoUリストにRelatedCouが存在する場合
            var relatedCous = MergedSubmissionUnit.CoUList.Where(row => row.CoUId.DataValue == targetRelatedCou.RelatedCoUId.DataValue);
            // The merged list takes precedence; earlier units are consulted only when it lacks the
            // ID.
            if (relatedCous.Any())
            {
                //一つでもActiveなら正常
                if (!relatedCous.Any(mergedCou => mergedCou.CoUStatus.DataValue == IchContextOfUseStatus.Codes.Active))
                {
                    // Reported when every merged entry for the ID has a status other than active.
                    return string.Format(Properties.Resources.C_MSG075, targetCou.CoUId.DataValue, targetRelatedCou.RelatedCoUId.DataValue);
                }
            }
            else
            {
                //過去にActiveなRelatedCouが存在するかチェックする。
                for (int i = pastSubmissionUnitXmls.Count - 1; i >= 0; i--)
                {
                    // Walks from the newest earlier unit backwards, so the most recent unit
                    // holding the ID decides.
                    var relatedCouList = pastSubmissionUnitXmls[i].CoUList.Where(cou => cou.CoUId.DataValue == targetRelatedCou.RelatedCoUId.DataValue);
                    if (relatedCouList.Any())
                    {
                        //一つでもActiveなら正常
                        if (!relatedCouList.Any(pastCou => pastCou.CoUStatus.DataValue == IchContextOfUseStatus.Codes.Active))
                        {
                            return string.Format(Properties.Resources.C_MSG075, targetCou.CoUId.DataValue, targetRelatedCou.RelatedCoUId.DataValue);
                        }
                        // Stops at the first unit holding the ID, so older units with an active
                        // entry cannot override it.
                        break;
                    }
                }
            }

            // null signals that the reference passed both the existence and the status checks.
            return null;
        }
    }
}
