/*
 * Reports, for the latest submission unit, each CoU that carries two or more keywords of the same
 * keyword code type. Only some CoUs are examined: their status must pass the string match against
 * the first parameter, with the second parameter as its flag. They must also have no update mode,
 * no related CoUs and more than one keyword. Each failing CoU adds one message built from its CoU
 * ID and the codes of every keyword in the duplicated types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// @class KeywordOverlapping
    /// @date 2024/09/19
    /// @brief
    /// <summary>
    public class KeywordOverlapping : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG031";

        /// <summary>
        /// @fn KeywordOverlapping
        /// @brief Constructor
        /// <summary>
        public KeywordOverlapping()
        { }

        /// <summary>
        /// @fn Validate
        /// @brief バリデート処理を実施
        /// @return Validation result by ErrorInfoDto Class
        /// <summary>
        /// ステータスが指定値に一致し、更新モード・関連CoUがなく、キーワードを複数持つCoUにおいて<br />
        /// 同じキーワード種別のキーワードが複数あればエラーとする。
        public override ErrorInfoDto Validate()
        {
            string specifiedValue = null;
            string flag = null;
            var result = true;
            var errorMessages = new List<string>();

            // A null list makes the null-conditional count null, the comparison false and the
            // negation true, so a missing list, fewer than two entries or any blank parameter all
            // throw.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                    "パラメータが正しく設定されていません。");
            }

            specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;

            var couCollection = XmlCollectionDto.SubmissionUnitXmlDtoList.Last();
            var cous = couCollection.CoUList.Where(cou =>
                StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, specifiedValue, flag) //ステータスが指定値に一致
                && string.IsNullOrEmpty(cou.UpdateMode.DataValue) && //新規、置換が無い
                cou.RelatedCoUList.Count == 0 && //関連が無い
                cou.KeywordList.Count > 1 // キーワードが複数あるもの
            );

            foreach (var cou in cous)
            {
                // Example: keyword types A, A, B group into A with two members and B with one, so
                // only A is kept.
                var errorKeywords = cou.KeywordList.GroupBy(k => k.KeywordCodeType.DataValue)
                    .Where(g => g.Count() > 1).Select(g => g.Key).ToList();

                if (errorKeywords.Count > 0)
                {
                    // Codes are taken in keyword-list order, so with types A, A, B the codes of
                    // both A keywords are joined with commas.
                    var outputKeywords= cou.KeywordList.Where(k => errorKeywords.Any(ek => ek == k.KeywordCodeType.DataValue)).Select(k => k.KeywordCode.DataValue).ToList();
                    result = false;
                    errorMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                        cou.CoUId.DataValue, string.Join(",", outputKeywords)));
                }
            }

            return base.CreateErrorInfo(result, errorMessages);
        }
    }
}
