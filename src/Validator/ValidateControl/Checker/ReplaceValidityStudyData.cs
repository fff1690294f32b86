/*
 * Checks the related-CoU links of the active CoUs flagged StudyDataFlg on the latest submission
 * unit. A flagged CoU fails with C_MSG108 if it has more than one related entry, or if any other
 * CoU in the same list shares a RelatedCoUId with it. RelatedCoUDtoCompare supplies the id-only
 * equality that the intersection needs, and the result is true only when no message was added.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 薬効分類変更予告の妥当性判定規則
    /// </summary>
    /// <remarks>
    /// 年齢区分・遺伝子由来各種医薬品変更予告データのチェック規則
    /// </remarks>
    public class ReplaceValidityStudyData : AbstractCheckRuleBase
    {
        public ReplaceValidityStudyData() { }

        public override ErrorInfoDto Validate()
        {
            List<string> messages = new List<string>();

            // 最新のtransfer-info要素
            List<CoUDto> touDtoList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList;

            // 最新のtransfer-info要素の有効かつstudydataflagがTのcou要素リストを取得
            // relatedを複数含んでいる場合、エラー
            foreach (CoUDto targetCou in touDtoList.Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && row.StudyDataFlg).ToList())
            {
                // More than one related entry fails at once, without the overlap test.
                if (targetCou.RelatedCoUList.Count > 1)
                {
                    string msg = string.Format(Resources.C_MSG108, targetCou.CoUId.DataValue);
                    messages.Add(msg);
                    continue;
                }
                // 最新のtransfer-info要素かつ有効なcouのrelatedが”１個以下”、かつ、そのrelateのrelatedcouidが他のcouと重複があるかどうかチェック
                var relatedCoNo = touDtoList.Where(cou => !(cou == targetCou))
                            .Where(cou => cou.RelatedCoUList.Intersect(targetCou.RelatedCoUList, new RelatedCoUDtoCompare()).Any()).Count();

                // The overlap count covers every other CoU in the latest list, whatever its status
                // or flag, and a flagged CoU with no related entries can never overlap; e.g. a
                // target related to {X} and another CoU related to {X, Y} intersect on X, so the
                // target fails.
                if (relatedCoNo > 0)
                {
                    string msg = string.Format(Resources.C_MSG108, targetCou.CoUId.DataValue);
                    messages.Add(msg);
                    continue;
                }
            }
            return CreateErrorInfo(messages.Count == 0, messages);
        }

        // RelatedCoUDto 比較クラス
        private class RelatedCoUDtoCompare : IEqualityComparer<RelatedCoUDto>
        {
            public bool Equals(RelatedCoUDto first, RelatedCoUDto second)
            {
                // Two entries are equal when their RelatedCoUId values are equal; no other field
                // is compared.
                return (first.RelatedCoUId.DataValue == second.RelatedCoUId.DataValue);
            }

            public int GetHashCode(RelatedCoUDto relatedCoU)
            {
                // A null id hashes to 0, so null ids, which Equals treats as equal, also share a
                // hash code.
                return relatedCoU.RelatedCoUId.DataValue?.GetHashCode() ?? 0;
            }
        }
    }
}
