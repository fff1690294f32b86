/*
 * Checks that each new, unrelated study CoU in the latest submission unit carries only keywords
 * whose type is listed as related to the CoU's code in the CV data. Four keyword types are always
 * allowed. Four rule parameters choose the CoUs: a status value and its match flag, then a CoU
 * code and its match flag, both passed to StringMatch.GetPerfectOrPartialMatch. A CoU gets at most
 * one message, raised at its first keyword that is not related.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.Properties;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class KeywordValidityStudyData : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG033";
        /// <summary>
        /// These four keyword types are exempt from the relation check.
        /// </summary>
        private const string jpStudyDataCategory = "jp-study-data-category";
        private const string jpAnalysisType = "jp-analysis-type";
        private const string jpTerminologyTabulation = "jp-terminology(tabulation)";
        private const string jpTerminologyAnalysis = "jp-terminology(analysis)";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeywordValidityStudyData()
        {
        }

        /// <summary>
        /// 治験データキーワードの整合性チェックルールを実行する
        /// </summary>
        /// <returns>エラー情報格納クラス</returns>
        public override ErrorInfoDto Validate()
        {
            var result = true;
            var msgParameters = new List<string>();

            // The rule needs at least four parameters, and none of them, including any extra ones,
            // may be empty; otherwise a ValidationException is thrown.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 3)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            var specifiedValue1 = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            var flag1 = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            var specifiedValue2 = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;
            var flag2 = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter;

            // Only CoUs with an empty UpdateMode and no related CoUs are checked.
            var couList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().GetStudyCoU().Where(cou => string.IsNullOrEmpty(cou.UpdateMode.DataValue) && cou.RelatedCoUList.Count == 0 && StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, specifiedValue1, flag1) && StringMatch.GetPerfectOrPartialMatch(cou.CoUCode.DataValue, specifiedValue2, flag2)).ToList();

            foreach (var cou in couList)
            {
                var isRelated = true;

                foreach (var keyword in cou.KeywordList)
                {
                    switch (keyword.KeywordCodeType.DataValue)
                    {
                        case jpStudyDataCategory:
                        case jpAnalysisType:
                        case jpTerminologyTabulation:
                        case jpTerminologyAnalysis:
                            // continue here moves the foreach on to the next keyword, so exempt
                            // types are never looked up.
                            continue;
                    }

                    var coUKeyword = new CoUKeywordDto();
                    // CV entries are matched on the code value only, not on the OID; the loop
                    // keeps the last match, but only whether any match exists matters.
                    foreach (var item in XmlCollectionDto.CVDtoList.Where(cv => cv.CVCodeValue == cou.CoUCode.DataValue).SelectMany(cv => cv.CoUKeywordDtoList.Where(key => key.RelatedKeywordType == keyword.KeywordCodeType.DataValue)))
                    {
                        coUKeyword = item;
                    }

                    // With no match the default DTO has an empty RelatedKeywordType, so the
                    // keyword is not related; a keyword whose own type is empty is never treated
                    // as related.
                    if (!string.IsNullOrEmpty(coUKeyword.RelatedKeywordType))
                    {
                        isRelated = true;
                    }
                    else
                    {
                        isRelated = false;
                    }

                    if (!isRelated)
                    {
                        result = false;
                        msgParameters.Add(string.Format(Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue));
                        // Stops at the first keyword that is not related, so each CoU is reported
                        // once.
                        break;
                    }
                }
            }

            return CreateErrorInfo(result, msgParameters);
        }
    }
}
