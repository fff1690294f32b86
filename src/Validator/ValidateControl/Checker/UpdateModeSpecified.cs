/*
 * Checks that each CoU, Document or Keyword Definition in the newest submission unit that
 * specifies an update mode does so only where an earlier version exists and something differs. The
 * last check-rule parameter selects which of the three item kinds is examined. For CoUs and
 * Keyword Definitions, the first two parameters also feed a status match. For each item, an
 * if/else-if chain picks at most one message. The rule passes only when no message was collected,
 * and malformed parameters raise a ValidationException instead of a result.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class UpdateModeSpecified : AbstractCheckRuleBase
    {
        #region 定数
        /// <summary>
        /// Values compared with the last parameter to choose the branch; any other value falls to
        /// the default case and throws.
        /// </summary>
        private const string codePriorityNumber = "1";
        private const string codeDocumentTitle = "2";
        private const string codeDisplayName = "3";
        #endregion

        public UpdateModeSpecified() { }

        public override ErrorInfoDto Validate()
        {
            List<string> msgArgList = new List<string>();

            // Rejects a missing or empty parameter list, or any null or empty parameter, before
            // the last one is read for the switch.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // パラメータより、チェックの書き方を把握する
            switch (CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter)
            {
                case codePriorityNumber:
                    // The CoU branch reads parameters [0] and [1] for the status match as well as
                    // the selector, so at least three are needed; e.g. ["a", "b", "1"] passes,
                    // while ["1"] alone throws here.
                    if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2))
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }

                    // CoU処理
                    foreach (var cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => !string.IsNullOrEmpty(row.UpdateMode.DataValue)))
                    {
                        // 通常追加時、申請資料初回追加時に、update-modeが指定されている場合
                        if (SubmissionSerialNum == 1 ||
                            (SubmissionSerialNum == 2 &&
                                XmlCollectionDto.SubmissionUnitXmlDtoList[XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 2].CategoryEvent2Code.DataValue == "jp_initial_b"))
                        {
                            // The first match in the chain wins. An update mode is refused
                            // outright when the serial number is 1, or when it is 2 and the
                            // preceding unit (index Count - 2) has category event code
                            // jp_initial_b.
                            var msgArg = string.Format(Properties.Resources.C_MSG083, "対象CoUのUUID：" + cou.CoUId.DataValue, "CoU");
                            msgArgList.Add(msgArg);
                        }
                        // 今回追加で前回のサブミッションに存在しない場合
                        else if (!XmlCollectionDto.SubmissionUnitXmlDtoList.Take(XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 1)
                                    .Any(unit => unit.CoUList.Any(row => row.CoUId.DataValue == cou.CoUId.DataValue)))
                        {
                            // Reached only for later submissions: the CoU counts as new if no unit
                            // before the newest, taken via Take(Count - 1), holds the same CoUId.
                            // A new item gets the same C_MSG083 message as above.
                            var msgArg = string.Format(Properties.Resources.C_MSG083, "対象CoUのUUID：" + cou.CoUId.DataValue, "CoU");
                            msgArgList.Add(msgArg);
                        }
                        // ステータスがパラメータと一致する場合
                        else if (StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue,
                            CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter,
                            CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter))
                        {
                            // An existing CoU whose status satisfies the StringMatch test against
                            // parameters [0] and [1] gets C_MSG110. This step precedes the
                            // unchanged test, so such a CoU never also gets C_MSG111.
                            var msgArg = string.Format(Properties.Resources.C_MSG110, "対象CoUのUUID：" + cou.CoUId.DataValue, "CoU");
                            msgArgList.Add(msgArg);
                        }
                        // 前回のサブミッションから増減・変更がない場合
                        else if (MergedSubmissionUnit.CoUList.Any(row => row.CoUId.DataValue == cou.CoUId.DataValue && row.PriorityNumber.DataValue == cou.PriorityNumber.DataValue))
                        {
                            // Otherwise C_MSG111 is raised when the merged unit already holds this
                            // CoUId with the same PriorityNumber. For example, priority 3 in both
                            // yields a message, while 3 versus 4 does not.
                            var msgArg = string.Format(Properties.Resources.C_MSG111, "対象CoUのUUID：" + cou.CoUId.DataValue, "CoU");
                            msgArgList.Add(msgArg);
                        }
                    }
                    break;
                // The Document branch uses only the selector parameter, so it needs no
                // three-parameter check and has no status step. A document passes when it existed
                // before and its DocumentTitle differs from the merged one.
                case codeDocumentTitle:
                    // Document処理
                    foreach (var doc in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(row => !string.IsNullOrEmpty(row.UpdateMode.DataValue)))
                    {
                        // 通常追加時、申請資料初回追加時に、update-modeが指定されている場合
                        if (SubmissionSerialNum == 1 ||
                            (SubmissionSerialNum == 2 &&
                                XmlCollectionDto.SubmissionUnitXmlDtoList[XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 2].CategoryEvent2Code.DataValue == "jp_initial_b"))
                        {
                            var msgArg = string.Format(Properties.Resources.C_MSG083, "対象DocumentのUUID：" + doc.DocumentId.DataValue, "Document");
                            msgArgList.Add(msgArg);
                        }
                        // 今回追加で前回のサブミッションに存在しない場合
                        else if (!XmlCollectionDto.SubmissionUnitXmlDtoList.Take(XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 1)
                                    .Any(unit => unit.DocumentList.Any(row => row.DocumentId.DataValue == doc.DocumentId.DataValue)))
                        {
                            var msgArg = string.Format(Properties.Resources.C_MSG083, "対象DocumentのUUID：" + doc.DocumentId.DataValue, "Document");
                            msgArgList.Add(msgArg);
                        }
                        // 前回のサブミッションから増減・変更がない場合
                        else if (MergedSubmissionUnit.DocumentList.Any(row => row.DocumentId.DataValue == doc.DocumentId.DataValue && row.DocumentTitle.DataValue == doc.DocumentTitle.DataValue))
                        {
                            var msgArg = string.Format(Properties.Resources.C_MSG111, "対象DocumentのUUID：" + doc.DocumentId.DataValue, "Document");
                            msgArgList.Add(msgArg);
                        }
                    }
                    break;
                // Keyword Definitions are filtered on DisplayNameUpdateMode and identified by the
                // pair of code and code-system OID. Every step of the chain compares both values
                // together.
                case codeDisplayName:
                    // パラメータのよる判定
                    if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2))
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }

                    // KeywordDefinition処理
                    foreach (var keywordDefinition in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row => !string.IsNullOrEmpty(row.DisplayNameUpdateMode.DataValue)))
                    {
                        // 通常追加時、申請資料初回追加時に、update-modeが指定されている場合
                        if (SubmissionSerialNum == 1 ||
                            (SubmissionSerialNum == 2 &&
                                XmlCollectionDto.SubmissionUnitXmlDtoList[XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 2].CategoryEvent2Code.DataValue == "jp_initial_b"))
                        {
                            var msgArg = string.Format(Properties.Resources.C_MSG083, "対象Keyword Definitionのitem@code/@codeSystem：" + keywordDefinition.KeywordDefinitionCode.DataValue + "/" + keywordDefinition.KeywordDefinitionCodeOid.DataValue, "Keyword Definition");
                            msgArgList.Add(msgArg);
                        }
                        // 今回追加で前回のサブミッションに存在しない場合
                        else if (!XmlCollectionDto.SubmissionUnitXmlDtoList.Take(XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 1)
                                    .Any(unit => unit.SubmissionDto.ApplicationDto.KeywordDefinitionList.Any(row => row.KeywordDefinitionCode.DataValue == keywordDefinition.KeywordDefinitionCode.DataValue &&
                                                                                                                    row.KeywordDefinitionCodeOid.DataValue == keywordDefinition.KeywordDefinitionCodeOid.DataValue)))
                        {
                            // Earlier units are searched through each unit's
                            // SubmissionDto.ApplicationDto keyword list, excluding the newest
                            // unit.
                            var msgArg = string.Format(Properties.Resources.C_MSG083, "対象Keyword Definitionのitem@code/@codeSystem：" + keywordDefinition.KeywordDefinitionCode.DataValue + "/" + keywordDefinition.KeywordDefinitionCodeOid.DataValue, "Keyword Definition");
                            msgArgList.Add(msgArg);
                        }
                        // ステータスがパラメータと一致する場合
                        else if (StringMatch.GetPerfectOrPartialMatch(keywordDefinition.KeywordDefinitionCodeStatus.DataValue,
                            CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter,
                            CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter))
                        {
                            // For keywords the status comes from KeywordDefinitionCodeStatus and
                            // is matched against the same two parameters as for CoUs.
                            var msgArg = string.Format(Properties.Resources.C_MSG110, "対象Keyword Definitionのitem@code/@codeSystem：" + keywordDefinition.KeywordDefinitionCode.DataValue + "/" + keywordDefinition.KeywordDefinitionCodeOid.DataValue, "Keyword Definition");
                            msgArgList.Add(msgArg);
                        }
                        // 前回のサブミッションから増減・変更がない場合
                        else if (MergedSubmissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList.Any(row => row.KeywordDefinitionCode.DataValue == keywordDefinition.KeywordDefinitionCode.DataValue && row.KeywordDefinitionCodeOid.DataValue == keywordDefinition.KeywordDefinitionCodeOid.DataValue && row.DisplayName.DataValue == keywordDefinition.DisplayName.DataValue))
                        {
                            // The unchanged test adds DisplayName to the code/OID pair, so a
                            // keyword whose display name differs from the merged one passes.
                            var msgArg = string.Format(Properties.Resources.C_MSG111, "対象Keyword Definitionのitem@code/@codeSystem：" + keywordDefinition.KeywordDefinitionCode.DataValue + "/" + keywordDefinition.KeywordDefinitionCodeOid.DataValue, "Keyword Definition");
                            msgArgList.Add(msgArg);
                        }
                    }
                    break;
                default:
                    // Any selector other than "1", "2" or "3" is a parameter error.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }


            // Success is derived from the message count, because every failing path in the three
            // branches adds exactly one message.
            return CreateErrorInfo(msgArgList.Count == 0, msgArgList);
        }
    }
}
