/*
 * Runs only when a submission unit before the last has code jp_response. It then checks that every
 * keydef-type keyword on the latest unit's active CoUs names a keyword definition that is active
 * in either MergedSubmissionUnit or the latest unit, matching both code and OID. A CoU with an
 * unmatched keyword gets one C_MSG072 message naming its id.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// キーワード妥当性判定規則
    /// </summary>
    /// <remarks>
    /// 重複回答のチェック規則
    /// </remarks>
    public class KeywordValidityKaitou : AbstractCheckRuleBase
    {
        static readonly string msgId = "C_MSG072";

        public KeywordValidityKaitou() { }

        public override ErrorInfoDto Validate()
        {
            bool result = true;
            List<string> messages = new List<string>();
            var isKaitou = false;

            // 回答の場合以外はチェックしない
            for (int i = 0; i < XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 1; i++)
            {
                // The loop stops before the last unit, so only earlier units can turn the check
                // on; with zero or one unit it never runs and the rule passes.
                if (XmlCollectionDto.SubmissionUnitXmlDtoList[i].SubmissionUnitCode.DataValue == "jp_response")
                {
                    isKaitou = true;
                    break;
                }
            }
            if (!isKaitou)
            {
                return CreateErrorInfo(result, messages);
            }

            // 前提のKeywordDefinition要素のかつ有効のKeyworddefinition要素のコードを取得
            var maeKeywordDefinitionList = MergedSubmissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList
                .Where(row => row.KeywordDefinitionCodeStatus.DataValue == CheckDefine.CouStatusActive).ToList();
            // 最新のKeywordDefinition要素のかつ有効のKeyworddefinition要素のコードを取得
            maeKeywordDefinitionList.AddRange(XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList
                .Where(row => row.KeywordDefinitionCodeStatus.DataValue == CheckDefine.CouStatusActive));

            // 最新のtransfer-info要素のかつ有効なcou要素毎に、keyword要素の属性codelist@listIdTypeが"keydef"
            // のkeyword要素のkeyword@codeとkeyword@codeSystem属性値が、前提と同じKeywordDefinitionに存在するかをチェックする
            foreach (CoUDto targetCou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(cou => cou.CoUStatus.DataValue == CheckDefine.CouStatusActive))
            {
                // Definitions were gathered from both sources with the same active-status constant
                // used for CoUs, so an inactive definition never satisfies a keyword.
                foreach (KeywordDto targetKeyword in targetCou.KeywordList.Where(keyword => keyword.KeywordCodeListType.DataValue == CheckDefine.KeywordCodeListTypeKeyDef))
                {
                    // A keyword matches only when both KeywordCode and KeywordCodeOid equal those
                    // of one gathered definition.
                    if (!maeKeywordDefinitionList.Any(row => row.KeywordDefinitionCode.DataValue == targetKeyword.KeywordCode.DataValue &&
                            row.KeywordDefinitionCodeOid.DataValue == targetKeyword.KeywordCodeOid.DataValue))
                    {
                        result = false;
                        messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), targetCou.CoUId.DataValue));
                        // The first unmatched keyword ends work on this CoU, so each CoU adds at
                        // most one message.
                        break;
                    }
                }
            }
            return CreateErrorInfo(result, messages);
        }
    }
}
