/*
 * Checks display names of keyword definitions in the last submission unit whose type
 * StringMatch.GetPerfectOrPartialMatch accepts against the first parameter, with the second
 * parameter as the match mode. Without a positive count in the fourth parameter, a definition
 * fails when its display name lacks the third-parameter string. With a count, it fails when the
 * string occurs that many times or more. Each failing definition adds its own message, using
 * msgId1 or msgId2 depending on the mode.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 候補リストの特定文字列チェック
    /// </summary>
    public class SeparatorCharacter : AbstractCheckRuleBase
    {
        #region 内部定数
        private static readonly string msgId1 = "C_MSG052";
        private static readonly string msgId2 = "C_MSG053";
        #endregion

        public SeparatorCharacter()
        {
        }
        /// <summary>
        /// チェック処理
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool validResult = true;
            List<string> msgParameter = new List<string>();
            // Only the first three parameters must be non-empty; the fourth is optional.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2)
                 || string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter)
                 || string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                 || string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter))
            {
                //パラメータが正しくないため、ValidationExceptionを返却
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //定義
            string specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            string matchType = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            string specifiedString = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;

            int count = 0;
            // A missing or empty fourth parameter leaves count at 0, which selects the containment
            // mode; a parsed value of 0 or below does the same.
            if (CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 3 && !string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter))
            {
                count = StringParse.ToIntOrDefault(CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter);
            }

            //対象の列挙値を検索
            List<KeywordDefinitionDto> keywordDefinitionList = new List<KeywordDefinitionDto>();
            // Only the last unit's definitions are searched, not those of the merged submission
            // unit.
            foreach (KeywordDefinitionDto keywordDefinition in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList
                .Where(row => StringMatch.GetPerfectOrPartialMatch(row.KeywordDefinitionType.DataValue, specifiedValue, matchType)))
            {
                keywordDefinitionList.Add(keywordDefinition);
            }
            if (keywordDefinitionList.Count > 0)
            {
                // Escaping makes the string match literally, so a value such as "." or "|" is not
                // treated as a regex operator; the regex is built once for all definitions.
                Regex regex = new Regex(Regex.Escape(specifiedString));
                //各項目に対し特定文字列検索
                foreach (KeywordDefinitionDto keywordDefinition in keywordDefinitionList)
                {
                    //エラー判定（特定文字列の文字数指定がない）
                    if (count <= 0)
                    {
                        //特定文字列が候補リストの項目に含まれるかを判定（含まれていない：エラー）
                        if (!(keywordDefinition.DisplayName.DataValue ?? string.Empty).Contains(specifiedString))
                        {
                            // A null display name is treated as empty, so it fails in this mode.
                            validResult = false;
                            msgParameter.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId1), keywordDefinition.KeywordDefinitionCode.DataValue, keywordDefinition.KeywordDefinitionCodeOid.DataValue, keywordDefinition.DisplayName.DataValue, specifiedString));
                        }
                    }
                    //エラー判定（特定文字列の文字数指定がある）
                    else
                    {
                        //特定文字列が候補リストの項目に含まれるかを判定（判定結果が指定文字数以上：エラー）
                        int cnt = regex.Matches(keywordDefinition.DisplayName.DataValue ?? string.Empty).Count;
                        // Matches counts non-overlapping hits. With "/" and count 2, "A/B/C" gives
                        // 2 and fails, while "A/B" gives 1 and passes; with "--", "a---b" gives
                        // only 1.
                        if (cnt >= count)
                        {
                            validResult = false;
                            msgParameter.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId2), keywordDefinition.KeywordDefinitionCode.DataValue, keywordDefinition.KeywordDefinitionCodeOid.DataValue, keywordDefinition.DisplayName.DataValue, specifiedString, count));
                        }
                    }
                }
            }

            return CreateErrorInfo(validResult, msgParameter);
        }

    }
}
