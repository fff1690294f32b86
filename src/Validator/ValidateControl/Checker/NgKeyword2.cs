/*
 * Flags CoUs in the latest submission unit whose referenced document path does not contain a given
 * value and that carry keywords whose OID starts with any listed prefix. The referenced document
 * is looked up first in the latest unit and then in the merged submission unit. Only when outer
 * checks are enabled is it then looked up in the database through LatestDocumentDataAccess. A CoU
 * whose document is found nowhere is not reported. Each reported CoU yields one message with its
 * ID, the matching keyword codes and its CoU code, and the result passes only when no message was
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class NgKeyword2 : AbstractCheckRuleBase
    {
        static readonly char separator = ',';

        public NgKeyword2()
        { }
        /// <summary>
        /// 最新の提出単位の各CoUについて、参照する文書（提出単位内、Merge済みデータ、DBの順に検索）の<br />
        /// パスが引数「指定値」を含まない場合、keyword_code_oidが引数「キーワードのOID」のいずれかで始まる<br />
        /// キーワードがあればエラーとする。<br />
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            var errorMessages = new List<string>();

            #region Check parameters

            // Two non-blank parameters are required: the path substring and a comma-separated list
            // of keyword OID prefixes.
            if (CheckRuleInfoDto.CheckRuleParameterDtoList == null ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Count < 2 ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // パラメタが未入力の場合はerr
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                    "パラメータが正しく設定されていません。");
            }

            #endregion

            var specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            string[] keywordOids = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter.Split(separator);
            // 文書パスに指定値を含まない文書を参照するCoUの一覧を作る
            List<CoUDto> outputCoUs = new List<CoUDto>();
            foreach (var cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
            {
                // Only documents without an update mode in the latest unit qualify here; a
                // document carrying one falls through to the merged-unit lookup.
                DocumentDto doc = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Find(row => row.DocumentId.DataValue == cou.ReferenceId.DataValue && string.IsNullOrEmpty(row.UpdateMode.DataValue));
                if (doc != null)
                {
                    // A null path is treated as empty, which never contains the non-blank
                    // specified value, so the CoU is kept.
                    if (!(doc.DocumentPath.DataValue ?? "").Contains(specifiedValue))
                    {
                        outputCoUs.Add(cou);
                    }
                }
                else
                {
                    // 過去Docにあるか確認
                    doc = MergedSubmissionUnit.DocumentList.Find(row => row.DocumentId.DataValue == cou.ReferenceId.DataValue);
                    if (doc != null)
                    {
                        if (!(doc.DocumentPath.DataValue ?? "").Contains(specifiedValue))
                        {
                            outputCoUs.Add(cou);
                        }
                    }
                    else if (base.DoOuterAPCheck == CheckDefine.DoOuterAp)
                    {
                        //DBから検索する。
                        LatestDocumentDataAccess documentDataAccess = new LatestDocumentDataAccess(base.DbAccess);
                        DataTable dt = documentDataAccess.SelectReferencePathId(cou.ReferenceId.DataValue);
                        // Only the first returned row's REFERENCE_PATH is checked; a null or empty
                        // table leaves the CoU out.
                        if (dt?.Rows.Count>0 && !dt.Rows[0]["REFERENCE_PATH"].ToString().Contains(specifiedValue))
                        {
                            outputCoUs.Add(cou);
                        }
                    }
                }
            }
            // 指定OIDで始まるキーワードのコードを集める
            foreach (var cou in outputCoUs)
            {
                List<string> list = new List<string>();
                foreach (var keyword in cou.KeywordList)
                {
                    // An empty entry, as from a trailing comma, matches every keyword because
                    // StartsWith with an empty string is true.
                    foreach(var oid in keywordOids)
                    {
                        if((keyword.KeywordCodeOid.DataValue ?? "").StartsWith(oid))
                        {
                            list.Add(keyword.KeywordCode.DataValue);
                            // Stopping at the first matching prefix adds each keyword code at most
                            // once, even if several prefixes match it.
                            break;
                        }
                    }
                }
                if (list.Count > 0)
                {
                    string message = string.Format(Properties.Resources.C_MSG039, cou.CoUId.DataValue, string.Join(",", list),cou.CoUCode.DataValue);
                    errorMessages.Add(message);
                }
            }

            return CreateErrorInfo(errorMessages.Count == 0, errorMessages);
        }
    }
}
