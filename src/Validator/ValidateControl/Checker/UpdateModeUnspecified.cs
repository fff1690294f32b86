/*
 * Reports items in the newest submission unit XML whose value differs from the merged earlier
 * state although no update mode is given, with one message per such item. The last rule parameter
 * picks what is compared: "1" checks CoU priority numbers, "2" document titles and "3" keyword
 * definition display names, and any other value throws. The rule parameters, the XML collection
 * and the merged submission unit come from members inherited from AbstractCheckRuleBase. The
 * result flag and messages are passed to CreateErrorInfo.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 必須要素が指定されていません。
    /// </summary>
    public class UpdateModeUnspecified : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG085";


        /// <summary>
        /// priorityNumber
        /// </summary>
        private const string codePriorityNumber = "1";

        /// <summary>
        /// Document title
        /// </summary>
        private const string codeDocumentTitle = "2";

        /// <summary>
        /// displayName
        /// </summary>
        private const string codeDisplayName = "3";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UpdateModeUnspecified() { }

        /// <summary>
        /// チェック処理
        /// </summary>
        /// <returns>結果情報DTOクラス</returns>
        public override ErrorInfoDto Validate()
        {
            // Stays true unless one of the cases finds at least one offending item.
            bool ret = true;
            List<string> errMsgs = new List<string>();

            // パラメータチェック
            if ( !(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) 
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => String.IsNullOrEmpty(row.Parameter)) )
            {
                // Thrown when the parameter list is null or empty, or any entry is null or empty,
                // so the selector read next is never empty.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // The last parameter selects the case. For parameters ["A", "B", "1"], the CoU case
            // runs and uses "A" and "B" as match strings. Cases "2" and "3" read no other
            // parameter, so one parameter is enough for them.
            string lastRuleParamenter = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;
     
            // パラメータ別処理
            switch (lastRuleParamenter)
            {
                //「priorityNumber」
                case codePriorityNumber:

                    // パラメータチェック
                    if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2))
                    {
                        // At least three parameters are needed: [0] and [1] are passed to
                        // StringMatch.GetPerfectOrPartialMatch with the CoU status, and the last
                        // is the selector. With only two, [1] would be the selector itself.
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }

                    // 対象XMLの最新版XMLのCOUに、「coUCode」の属性がない、かつ「updateMode」属性が設定されていないかつ
                    // 「coUStatus」属性値とパラメータ[0]、[1]と一致(完全一致+部分一致)かつ
                    // 「coUId」属性値と、過去版のXMLの「coU」の「coUId」属性値と一致し、かつ「priorityNumber」属性値とが異なる場合、エラー
                    List<CoUDto> coUList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => String.IsNullOrEmpty(row.UpdateMode.DataValue)
                        && StringMatch.GetPerfectOrPartialMatch(row.CoUStatus.DataValue, CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                        && String.IsNullOrEmpty(row.CoUCode.DataValue)
                        && MergedSubmissionUnit.CoUList.Any(x => x.CoUId.DataValue == row.CoUId.DataValue && x.PriorityNumber.DataValue != row.PriorityNumber.DataValue)).ToList();
                    
                    // A CoU is kept only if the merged list has a CoU with the same CoUId but
                    // another priority number. A CoU whose id is not in the merged list is not
                    // reported. Last() on an empty submission unit list throws
                    // InvalidOperationException.
                    if (coUList.Any())
                    {
                        ret = false;

                        foreach (CoUDto col in coUList)
                        {
                            // The resource text for msgId is formatted with two arguments: the CoU
                            // id label and the name of the changed attribute. A CoUId that appears
                            // twice in the newest XML yields two messages.
                            errMsgs.Add(String.Format(Properties.Resources.ResourceManager.GetString(msgId), "対象CoUのUUID：" + col.CoUId.DataValue, "CoUのpriorityNumber@value値 "));
                        }
                    }

                    break;
                //「2」
                case codeDocumentTitle:

                    // 対象XMLの最新版XMLのDOCUMENTに、「updateMode」属性が設定されていないかつ
                    // 「documentId」属性値と、過去版のXMLの「document」の「documentId」属性値と一致し、かつ「title」 属性値とが異なり、かつ
                    // 「documentPath」の属性がない、かつ「documentChecksum」の属性がない、かつ
                    // 「documentIntegrityCheckAlgorithm」の属性がない、かつ
                    // 「documentThumbnail」の属性がない、かつ「documentDescription」の属性がない、かつ
                    // 「documentCharset」の属性がない場合、エラー
                    List<DocumentDto> documentList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(row => String.IsNullOrEmpty(row.UpdateMode.DataValue)
                        && MergedSubmissionUnit.DocumentList.Any(doc => doc.DocumentId.DataValue == row.DocumentId.DataValue && row.DocumentTitle.DataValue != doc.DocumentTitle.DataValue)
                        && String.IsNullOrEmpty(row.DocumentPath.DataValue)
                        && String.IsNullOrEmpty(row.DocumentChecksum.DataValue)
                        && String.IsNullOrEmpty(row.DocumentIntegrityCheckAlgorithm.DataValue)
                        && String.IsNullOrEmpty(row.DocumentThumbnail.DataValue)
                        && String.IsNullOrEmpty(row.DocumentDescription.DataValue)
                        && String.IsNullOrEmpty(row.DocumentCharset.DataValue)).ToList();

                    // A document is reported only if its title differs from a merged document with
                    // the same id and its path, checksum, integrity algorithm, thumbnail,
                    // description and charset are all empty. If any of these is set, the document
                    // is not reported here.
                    if (documentList.Any())
                    {
                        ret = false;

                        foreach (DocumentDto dto in documentList)
                        {
                            // Same message pattern as the CoU case, using the document id.
                            errMsgs.Add(String.Format(Properties.Resources.ResourceManager.GetString(msgId), "対象DocumentのUUID：" + dto.DocumentId.DataValue, "Documentのtitle@value値"));
                        }
                    }

                    break;
                //「3」
                case codeDisplayName:

                    // 対象XMLの最新版XMLのKeywordDefinitionに、「displayNameUpdateMode」属性が設定されていない、かつ
                    // 「keywordDefinitionCode 」、「keywordDefinitionCodeOid」の属性値と一致する、かつ
                    // 過去版のXMLの「displayName」の属性値が異なる場合、エラー
                    List<KeywordDefinitionDto> kdList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row => String.IsNullOrEmpty(row.DisplayNameUpdateMode.DataValue)
                        && MergedSubmissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList.Any(x => x.KeywordDefinitionCode.DataValue == row.KeywordDefinitionCode.DataValue && x.KeywordDefinitionCodeOid.DataValue == row.KeywordDefinitionCodeOid.DataValue && x.DisplayName.DataValue != row.DisplayName.DataValue)).ToList();
                    
                    // Keyword definitions match only when both code and OID are equal, and the
                    // display name differs.
                    if (kdList.Any())
                    {
                        ret = false;

                        foreach (KeywordDefinitionDto dto in kdList)
                        {
                            // The code and OID are joined with "/" to name the item, for example
                            // "X/Y".
                            errMsgs.Add(String.Format(Properties.Resources.ResourceManager.GetString(msgId), "対象KeywordDefinitionのUUID：" + dto.KeywordDefinitionCode.DataValue + "/" + dto.KeywordDefinitionCodeOid.DataValue, "KeywordDefinitionのdisplayName@value値"));
                        }
                    }
                    break;
                
                default:
                    // Reached for any selector other than "1", "2" or "3", for example "4".
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // The flag and the message list agree: messages exist only when ret is false, and ret
            // is true with an empty list otherwise.
            return CreateErrorInfo(ret, errMsgs);
        }
    }
}
