/*
 * Checks that an element carrying an update mode in the last submission unit is neither repeated
 * nor referenced within that same unit. After the same parameter checks as UpdateModeShinsei, the
 * last rule parameter chooses CoUs, documents or keyword definitions. No earlier submission units
 * are consulted. Each offending element clears result and adds a message under msgId with a third,
 * fixed format argument per element kind, and CreateErrorInfo builds the returned ErrorInfoDto.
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
    public class UpdateModeShinseiSameSub : AbstractCheckRuleBase
    {
        /// <summary> メッセージID </summary>
        private static readonly string msgId = "C_MSG087";
        /// <summary> 条件の優先順位番号 </summary>
        private const string codePriorityNumber = "1";
        /// <summary> 属性@documentTitleと属性@stf-priorityの組み合わせ </summary>
        private const string codeDocumentTitle = "2";
        /// <summary> 属性@displayNameと属性@stf-priorityの組み合わせ </summary>
        private const string codeDisplayName = "3";
        /// <summary> constructor </summary>
        public UpdateModeShinseiSameSub() : base() { }

        /// <summary> 検証する </summary>
        /// <returns>エラー情報</returns>
        public override ErrorInfoDto Validate()
        {
            // Stays true unless some element is flagged; messages gets one entry per flagged
            // element.
            var result = true;
            var messages = new List<string>();

            // Rejects a null or empty parameter list, or any empty Parameter, before any
            // submission data is read.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // Only the last parameter decides the branch; earlier parameters only have to be
            // non-empty.
            var priorityTargetCondition = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            switch (priorityTargetCondition)
            {
                case codePriorityNumber:
                    {
                        // Every CoU with a non-empty UpdateMode is checked, whatever its
                        // CoUStatus; Last() throws if SubmissionUnitXmlDtoList is empty.
                        foreach (var targetCoU in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => !string.IsNullOrEmpty(row.UpdateMode.DataValue)))
                        {
                            // The CoU fails if its CoUId occurs more than once in the unit, or if
                            // any CoU in the unit lists that id in RelatedCoUList. For example,
                            // CoU A appearing once but named as related by CoU B still fails; the
                            // loop skips a CoU only when both counts are clear.
                            if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => row.CoUId.DataValue == targetCoU.CoUId.DataValue).Count() <= 1 &&
                                 XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(cou => cou.RelatedCoUList.Any(relatedCou => relatedCou.RelatedCoUId.DataValue == targetCoU.CoUId.DataValue)).Count() <= 0)
                            {
                                continue;
                            }
                            result = false;
                            // The third format argument for CoUs names more modes than the
                            // document and keyword branches pass.
                            messages.Add(string.Format(Resources.ResourceManager.GetString(msgId), "対象CoUのUUID：" + targetCoU.CoUId.DataValue, "CoU", "新規提出、削除、置換、更新"));
                        }
                    }
                    break;
                case codeDocumentTitle:
                    {
                        foreach (var targetDoc in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(row => !string.IsNullOrEmpty(row.UpdateMode.DataValue)))
                        {
                            // The count includes documents without an update mode, so one updated
                            // document plus one plain document with the same id still fails. Two
                            // updated documents sharing an id are each visited, adding two
                            // messages.
                            if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(row => row.DocumentId.DataValue == targetDoc.DocumentId.DataValue).ToList().Count > 1)
                            {
                                result = false;
                                messages.Add(string.Format(Resources.ResourceManager.GetString(msgId), "対象DocumentのUUID：" + targetDoc.DocumentId.DataValue, "Document", "新規提出、更新"));
                            }
                        }
                    }
                    break;
                case codeDisplayName:
                    {
                        foreach (var targetKeywordDefinition in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row => !string.IsNullOrEmpty(row.DisplayNameUpdateMode.DataValue)))
                        {
                            // Duplicates are judged on the code and code OID pair; a matching code
                            // with a different OID is not counted.
                            if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row => row.KeywordDefinitionCode.DataValue == targetKeywordDefinition.KeywordDefinitionCode.DataValue && row.KeywordDefinitionCodeOid.DataValue == targetKeywordDefinition.KeywordDefinitionCodeOid.DataValue).ToList().Count > 1)
                            {
                                result = false;
                                messages.Add(string.Format(Resources.ResourceManager.GetString(msgId), "対象KeywordDefinitionのUUID：" + targetKeywordDefinition.KeywordDefinitionCode.DataValue + "/" + targetKeywordDefinition.KeywordDefinitionCodeOid.DataValue, "KeywordDefinition", "新規提出、更新"));
                            }
                        }
                    }
                    break;
                default:
                    // An unknown selector is a parameter error rather than a pass.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            return CreateErrorInfo(result, messages);
        }
    }
}
