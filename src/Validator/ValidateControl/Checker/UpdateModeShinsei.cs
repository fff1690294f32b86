/*
 * Rejects update modes in the last submission unit that collide with earlier "jp_response" units.
 * Validate first checks the rule parameters and then gathers the earlier response units. The last
 * parameter then picks one of three element kinds to scan: CoUs, documents or keyword definitions.
 * Each hit clears result and adds one formatted message under msgId, and CreateErrorInfo turns
 * both into the returned ErrorInfoDto. An unknown selector, or a missing or empty parameter,
 * throws ValidationException instead of returning.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary> 2_S_S_17_0001_0003_00_00-2021_06_請求更新モードの設定 </summary>
    public class UpdateModeShinsei : AbstractCheckRuleBase
    {
        /// <summary> メッセージID </summary>
        private static readonly string msgId = "C_MSG086";
        /// <summary> 条件の優先順位番号 </summary>
        private const string codePriorityNumber = "1";
        /// <summary> 属性@documentTitleと属性@stf-priorityの組み合わせ </summary>
        private const string codeDocumentTitle = "2";
        /// <summary> 属性@displayNameと属性@stf-priorityの組み合わせ </summary>
        private const string codeDisplayName = "3";
        /// <summary> constructor </summary>
        public UpdateModeShinsei() : base() { }

        /// <summary> 検証する </summary>
        /// <returns>エラー情報</returns>
        public override ErrorInfoDto Validate()
        {
            // Stays true unless at least one element matches; messages then holds one entry per
            // match, in scan order.
            var result = true;
            var messages = new List<string>();

            // The list must be non-null and non-empty, and every Parameter must be non-empty; with
            // a null list the lifted comparison null > 0 is false, so the negation sends it to the
            // throw.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // Collects earlier responses only: units coded "jp_response" whose parsed
            // SequenceNumber is below SubmissionSerialNum. For example, with SubmissionSerialNum
            // 5, responses numbered 2 and 4 qualify but 5 does not.
            var resArray = XmlCollectionDto.SubmissionUnitXmlDtoList.Where(row => row.SubmissionUnitCode.DataValue == "jp_response" && StringParse.ToIntOrDefault(row.SubmissionDto.SequenceNumber.DataValue) < SubmissionSerialNum).ToList();

            // Only the last parameter selects the branch; for parameters ["a", "2"] the document
            // check runs and "a" is ignored, though it still had to be non-empty.
            var priorityTargetCondition = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            switch (priorityTargetCondition)
            {
                case codePriorityNumber:
                    {
                        // Scans the last submission unit's CoUs that are active and carry an
                        // update mode; Last() throws if SubmissionUnitXmlDtoList is empty.
                        foreach (var targetCoU in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => !string.IsNullOrEmpty(row.UpdateMode.DataValue) && row.CoUStatus.DataValue == CheckDefine.CouStatusActive))
                        {
                            // A CoU is flagged only when some earlier response also lists an
                            // active CoU with the same CoUId; inactive matches there are ignored.
                            if (!resArray.Any(row => row.CoUList.Where(cou => cou.CoUStatus.DataValue == CheckDefine.CouStatusActive).Any(x => x.CoUId.DataValue == targetCoU.CoUId.DataValue)))
                            {
                                continue;
                            }
                            result = false;
                            // The resource string for msgId is formatted with the element's
                            // identifier as the first argument and its kind name as the second.
                            messages.Add(string.Format(Resources.ResourceManager.GetString(msgId), "対象CoUのUUID：" + targetCoU.CoUId.DataValue, "CoU"));
                        }
                    }
                    break;
                case codeDocumentTitle:
                    {
                        foreach (var targetDoc in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(row => !string.IsNullOrEmpty(row.UpdateMode.DataValue)))
                        {
                            // Unlike the CoU branch, the match here needs an earlier response
                            // document with the same DocumentId whose own UpdateMode is empty; a
                            // matching document that already had an update mode does not count.
                            if (!resArray.Any(row => row.DocumentList.Where(doc => string.IsNullOrEmpty(doc.UpdateMode.DataValue)).Any(x => x.DocumentId.DataValue == targetDoc.DocumentId.DataValue)))
                            {
                                continue;
                            }
                            result = false;
                            messages.Add(string.Format(Resources.ResourceManager.GetString(msgId), "対象DocumentのUUID：" + targetDoc.DocumentId.DataValue, "Document"));
                        }
                    }
                    break;
                case codeDisplayName:
                    {
                        foreach (var targetKeywordDefinition in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row => !string.IsNullOrEmpty(row.DisplayNameUpdateMode.DataValue)))
                        {
                            // Keyword definitions match only when both code and code OID are equal
                            // and the earlier definition has no display-name update mode.
                            if (!resArray.Any(row => row.SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(def => string.IsNullOrEmpty(def.DisplayNameUpdateMode.DataValue)).Any(x => x.KeywordDefinitionCode.DataValue == targetKeywordDefinition.KeywordDefinitionCode.DataValue && x.KeywordDefinitionCodeOid.DataValue == targetKeywordDefinition.KeywordDefinitionCodeOid.DataValue)))
                            {
                                continue;
                            }
                            result = false;
                            // The identifier joins code and code OID with "/", so one message
                            // names the full pair.
                            messages.Add(string.Format(Resources.ResourceManager.GetString(msgId), "対象keywordDefinitionのitem@code/@codeSystem：" + targetKeywordDefinition.KeywordDefinitionCode.DataValue + "/" + targetKeywordDefinition.KeywordDefinitionCodeOid.DataValue, "KeywordDefinition"));
                        }
                    }
                    break;
                default:
                    // An unknown selector, such as "4", is treated as a parameter error rather
                    // than as a pass.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            return CreateErrorInfo(result, messages);
        }
    }
}
