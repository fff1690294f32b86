/*
 * Reports each CoU in the latest submission unit that has keywords whose OID starts with any
 * prefix from the first, comma-separated parameter. Each reported CoU gives one message with its
 * ID, the matching keyword codes and its CoU code, and the check passes only when none is
 * reported.
 */
using System;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using lanvaRen.Validator.Control.DataAccess;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class NgKeyword3 : AbstractCheckRuleBase
    {
        public NgKeyword3()
        { }

        /// <summary>
        /// 最新の提出単位の各CoUについて、キーワードのキーワードOID（keyword_code_oid）が<br />
        /// 引数で指定したいずれかのOIDで始まる場合、そのキーワードコードを記録してエラーとする。<br />
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            var errorMessages = new List<string>();
            #region Check parameters

            if (CheckRuleInfoDto.CheckRuleParameterDtoList == null ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Count == 0 ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // パラメタが未入力の場合はerr
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                    "パラメータが正しく設定されていません。");
            }

            #endregion
            string[] keywordOids = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(',');
            foreach (var cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
            {
                List<string> list = new List<string>();
                foreach (var no in keywordOids)
                {
                    // Empty entries, as from "a,,b" or a trailing comma, are skipped, since
                    // StartsWith with an empty prefix would match every keyword.
                    if (string.IsNullOrEmpty(no))
                    { continue; }
                    // Prefixes form the outer loop, so codes are grouped by prefix and a keyword
                    // matching two prefixes is listed twice.
                    foreach (var keyword in cou.KeywordList)
                    {
                        // A null OID is treated as empty and matches no non-empty prefix.
                        if ((keyword.KeywordCodeOid.DataValue ?? "").StartsWith(no))
                        {
                            list.Add(keyword.KeywordCode.DataValue);
                        }
                    }
                }
                if (list.Count > 0)
                {
                    string message = string.Format(Properties.Resources.C_MSG040, cou.CoUId.DataValue, string.Join(",", list), cou.CoUCode.DataValue);
                    errorMessages.Add(message);
                }
            }

            return CreateErrorInfo(errorMessages.Count == 0, errorMessages);
        }
    }
}
