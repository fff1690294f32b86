/*
 * Reports, for each qualifying CoU in the last submission unit, the required keyword types its
 * keyword list lacks. A CoU qualifies when its update mode is empty, it has no related CoUs, and
 * StringMatch.GetPerfectOrPartialMatch accepts its status against the first parameter, using the
 * second parameter as the mode. Required types come from CV entries whose OID and code equal the
 * CoU's code OID and code, keeping only keywords whose Optionality is Optionality.Require. Each
 * CoU with gaps adds one message, and CreateErrorInfo receives the flag and the collected
 * messages.
 */
using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// CoU への特定キーワード必須チェック
    /// </summary>
    public class RequiredKeyword : AbstractCheckRuleBase
    {
        #region 内部定数
        private static readonly string msgId = "C_MSG034";
        #endregion

        public RequiredKeyword()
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
            // Indexes 0 to 2 are read below, so three non-empty parameters are needed; a null list
            // fails the count test through the null-conditional and also throws.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2)
                 || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                //パラメータが正しくないため、ValidationExceptionを返却
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //特定CoU状態
            string specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            string flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            // Split keeps entries exactly as written, so "A, B" yields " B", which will not equal
            // a keyword type "B".
            List<string> studyDataContinue = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter.Split(',').ToList();

            foreach (CoUDto cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(cou =>
                string.IsNullOrEmpty(cou.UpdateMode.DataValue)
                && cou.RelatedCoUList.Count == 0
                && StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, specifiedValue, flag)).ToList())
            {

                // If several CV entries match the same OID and code, their required types are
                // concatenated, so a type can appear here, and in the message, more than once.
                List<string> keywordCountList = XmlCollectionDto.CVDtoList
                        .Where(cv => cv.CVOid == cou.CoUCodeOid.DataValue
                           && cv.CVCodeValue == cou.CoUCode.DataValue
                           && cv.CoUKeywordDtoList.Count > 0)
                        .SelectMany(cv => cv.CoUKeywordDtoList
                           .Where(couKeyword => couKeyword.Optionality == Optionality.Require.ToString())
                           .Select(couKeyword => couKeyword.RelatedKeywordType))
                   .ToList();

                List<string> notExistValueList = new List<string>();
                foreach (string keywordType in keywordCountList)
                {
                    //試験データの場合にStudyDataContinueに該当するときは対象外
                    if (cou.StudyDataFlg
                        && studyDataContinue.Any(key => key == keywordType))
                    {
                        // Example: required types A, B and C, third parameter "B", StudyDataFlg
                        // set and only A present gives a missing list of just C.
                        continue;
                    }
                    //列挙値が存在しないかを判定する。
                    if (!cou.KeywordList.Any(row => row.KeywordCodeType.DataValue == keywordType))
                    {
                        // Presence is judged by KeywordCodeType alone; the keyword's value is not
                        // examined.
                        notExistValueList.Add(keywordType);
                    }
                }

                if (notExistValueList.Count() > 0)
                {
                    validResult = false;
                    // One message per CoU, with the missing types joined by commas, e.g. "C" or
                    // "B,C".
                    msgParameter.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, cou.CoUCode.DataValue, string.Join(",", notExistValueList)));
                }
            }

            return CreateErrorInfo(validResult, msgParameter);

        }
    }
}
