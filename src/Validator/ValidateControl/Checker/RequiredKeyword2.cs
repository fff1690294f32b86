/*
 * Finds CoUs in the last submission unit that carry a keyword whose code OID starts with the first
 * parameter. Each of them must then hold a keyword whose code equals the code of an active keyword
 * definition of type reauiredKeywordType. Active definitions are pooled from the merged submission
 * unit and from the last unit, so a definition declared in either source counts. A CoU with no
 * such keyword adds one message with its CoUId. If no CoU carries the prefix, the rule passes
 * without reading any definitions.
 */
using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 候補リストでの必須チェック
    /// </summary>
    public class RequiredKeyword2 : AbstractCheckRuleBase
    {
        #region 内部変数
        private static readonly string msgId = "C_MSG036";
        private static readonly string reauiredKeywordType = "ich_keyword_type_8";
        #endregion

        public RequiredKeyword2()
        {

        }

        public override ErrorInfoDto Validate()
        {
            bool validResult = true;
            List<string> msgParameter = new List<string>();
            // Index 0 is read as the OID prefix, so at least one non-empty parameter is required.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                //パラメータが正しくないため、ValidationExceptionを返却
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //候補リストがONのCoUを特定
            string relatedKeyword = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            List<CoUDto> cous = new List<CoUDto>();
            foreach (CoUDto cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
            {
                foreach (KeywordDto keyword in cou.KeywordList)
                {
                    // A null OID becomes an empty string, which never starts with the non-empty
                    // prefix, so such keywords are skipped.
                    if ((keyword.KeywordCodeOid.DataValue ?? string.Empty).StartsWith(relatedKeyword))
                    {
                        cous.Add(cou);
                        // The break stops after the first hit, so each CoU is added at most once.
                        break;
                    }
                }
            }

            //特定CoUが存在する場合
            if (cous.Count > 0)
            {
                //アクティブな列挙値定義を集める
                List<KeywordDefinitionDto> activeDefinitions = new List<KeywordDefinitionDto>();
                // Definitions are kept when their status equals CheckDefine.CouStatusActive. The
                // same definition found in both sources is added twice, which does not change the
                // outcome because only existence is tested later.
                foreach (KeywordDefinitionDto keywordDef in MergedSubmissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row => row.KeywordDefinitionCodeStatus.DataValue == CheckDefine.CouStatusActive))
                {
                    activeDefinitions.Add(keywordDef);
                }
                foreach (KeywordDefinitionDto keywordDef in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row => row.KeywordDefinitionCodeStatus.DataValue == CheckDefine.CouStatusActive))
                {
                    activeDefinitions.Add(keywordDef);
                }

                //各CoUに対して
                foreach (CoUDto cou in cous)
                {
                    //列挙値で必須となっているものがあるかの判定
                    bool isExistValue = false;
                    // Matching compares KeywordCode with KeywordDefinitionCode only; the keyword's
                    // OID is not compared with the definition here.
                    foreach (KeywordDto keyword in cou.KeywordList)
                    {

                        //reauiredKeywordType と一致するKeywordDefinitionに対して
                        foreach (KeywordDefinitionDto keywordDef in activeDefinitions.Where(keywordDef => keywordDef.KeywordDefinitionType.DataValue == reauiredKeywordType))
                        {
                            //reauiredKeywordType と一致するKeywordDefinitionが存在する場合存在フラグをON
                            if (keyword.KeywordCode.DataValue == keywordDef.KeywordDefinitionCode.DataValue)
                            {
                                isExistValue = true;
                                break;
                            }
                        }
                        // Leaves the outer loop as well once a match is found, since one matching
                        // keyword is enough for the CoU.
                        if (isExistValue)
                        {
                            break;
                        }
                    }
                    //列挙値で必須となっているものが存在しない場合
                    if (!isExistValue)
                    {
                        validResult = false;
                        // The message carries only the CoUId.
                        msgParameter.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue));
                    }
                }

            }

            return CreateErrorInfo(validResult, msgParameter);
        }

    }
}
