/*
 * Checks that identifier values in the newest submission unit, the last entry of
 * XmlCollectionDto.SubmissionUnitXmlDtoList, are not reused within the collection. It selects the
 * kind of identifier from the last rule parameter. For most kinds, the first two parameters act as
 * a filter through StringMatch.GetPerfectOrPartialMatch. Validate builds one pool of identifiers
 * from every submission unit and counts how often a target value appears in it. Some kinds count
 * within their own list or combine with MergedSubmissionUnit instead. Each duplicate adds one
 * message from the C_MSG065 template, and the result goes to CreateErrorInfo.
 */
using System.Collections.Generic;
using System.Linq;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 審査単位内で同じ識別要素の値が使用されていないことをチェックする
    /// </summary>
    public class UniqueInAPs : AbstractCheckRuleBase
    {
       

        #region field
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// 審査単位IDチェック時
        /// </remarks>
        private const string verificationTargetSubmissionUnitId = "1";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// CoU優先順位チェック時
        /// </remarks>
        private const string verificationTargetPriorityNumber = "2";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// CoUチェック時
        /// </remarks>
        private const string verificationTargetCouId = "3";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// シリアル番号チェック時
        /// </remarks>
        private const string verificationTargetSubmissionId = "4";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// 審査チェック時
        /// </remarks>
        private const string verificationTargetReviewId = "5";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// 申請者番号チェック時
        /// </remarks>
        private const string verificationTargetApplicationId = "6";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// 参照している申請者番号チェック時
        /// </remarks>
        private const string verificationTargetApplicationReferenceId = "7";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// ドキュメントチェック時
        /// </remarks>
        private const string verificationTargetDocumentId = "8";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// キーワード定義チェック時
        /// </remarks>
        private const string verificationTargetKeywordDefinitionValueItem = "9";
        /// <summary>
        /// CheckRuleParameterDtoList最後のパラメータ値
        /// </summary>
        /// <remarks>
        /// カテゴリイベントコードチェック時
        /// </remarks>
        private const string verificationTargetCategoryEventCode = "10";
        #endregion
        /// <summary>
        /// ValidateMsgDto.Messageに設定する、ValidateMsgDto.MsgIdに対応したメッセージテンプレート
        /// </summary>
        private static readonly string msgId = "C_MSG065";

        /// <summary>
        /// UniqueInAPsのインスタンスを初期化します
        /// </summary>
        public UniqueInAPs()
        {
        }


        /// <summary>
        /// チェック処理を行い、チェック結果を取得します
        /// </summary>
        /// <returns>エラー情報</returns>
        /// <exception cref="ValidationException">
        /// パラメータが正しく設定されていない時
        /// </exception>
        public override ErrorInfoDto Validate()
        {
            // The flag starts as passing and is only ever set to false. Each duplicate found adds
            // one formatted message, so several duplicates give several messages.
            bool isCheckOk = true;
            var message = new List<string>();
            #region paramチェック
            // At least one parameter is required and none may be null or empty. A null list makes
            // ?.Count null, "null > 0" is false, and the negation then throws.
            if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) || this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            #endregion
            // The pool mixes CoU, document, application, submission, submission unit and review
            // identifiers from all units, the last one included. Because the current unit's own
            // value is already in the pool, one occurrence is normal and a count above one means a
            // duplicate. This also catches a CoU id that equals a document id. Keyword definitions
            // and category event codes are not pooled. The CoUs and reviews added are only those
            // whose status equals CheckDefine.CouStatusActive.
            List<string> checkStringList = new List<string>();
            #region 事前検索List作成
            //CoU
            checkStringList.AddRange(this.XmlCollectionDto.SubmissionUnitXmlDtoList
                .SelectMany(row => row.CoUList.Where(cou => cou.CoUStatus.DataValue == CheckDefine.CouStatusActive && string.IsNullOrEmpty(cou.UpdateMode.DataValue)).Select(cou => cou.CoUId.DataValue)));
            //ドキュメント
            checkStringList.AddRange(this.XmlCollectionDto.SubmissionUnitXmlDtoList
                .SelectMany(row => row.DocumentList.Where(doc => string.IsNullOrEmpty(doc.UpdateMode.DataValue)).Select(doc => doc.DocumentId.DataValue)));
            //申請者番号
            checkStringList.AddRange(this.XmlCollectionDto.SubmissionUnitXmlDtoList.Select(row => row.SubmissionDto.ApplicationDto.ApplicationId.DataValue));
            //シリアル番号
            checkStringList.AddRange(this.XmlCollectionDto.SubmissionUnitXmlDtoList.Select(row => row.SubmissionDto.SubmissionId.DataValue));
            //審査単位ID
            checkStringList.AddRange(this.XmlCollectionDto.SubmissionUnitXmlDtoList.Select(row => row.SubmissionUnitId.DataValue));
            //審査
            checkStringList.AddRange(this.XmlCollectionDto.SubmissionUnitXmlDtoList
                .SelectMany(row => row.SubmissionDto.ReviewList.Where(review => review.StatusCode.DataValue == CheckDefine.CouStatusActive).Select(review => review.ReviewId.DataValue)));
            #endregion
            // The last parameter is the selector. With three parameters, [0] and [1] feed the
            // match filter and [2] picks the case. A list with a single parameter can only reach
            // the cases that skip the count check; the others throw.
            string verificationTarget = this.CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;
            #region 前準備
            switch (verificationTarget)
            {
                // This case has no parameter count check, because it uses only the selector. The
                // last unit's id is compared against the whole pool.
                case verificationTargetSubmissionUnitId:
                    if (this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionUnitId.DataValue != null
                        && checkStringList.Count(row => row == this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionUnitId.DataValue) > 1)
                    {
                        isCheckOk = false;
                        // Four values fill the template: the element or attribute path, the kind
                        // of value, the duplicated value and the scope name.
                        message.Add(string.Format(
                            Properties.Resources.ResourceManager.GetString(msgId), "submisionUnit.id@root", "UUID", this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionUnitId.DataValue, "Application"));
                    }
                    break;
                case verificationTargetPriorityNumber:
                    // More than two parameters are required so that [0] and [1] exist and are
                    // separate from the selector at the end.
                    if (this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count <= 2)
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }
                    // Takes the last unit's CoUs whose status passes the parameter match, then
                    // drops any CoU whose id appears as a RelatedCoUId of some CoU in the same
                    // unit.
                    var targetCouList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList
                        .Where(cou =>
                            Util.StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                            && !this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Any(row => row.RelatedCoUList.Any(related => related.RelatedCoUId.DataValue == cou.CoUId.DataValue)));
                    //連携要素
                    var mergedTargetSubmissionUnit = this.SubmissionSerialNum == 1
                        ? DataCopy.DeepCopy(this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last())
                        : CheckPreparation.MergeEach(
                           new List<SubmissionUnitXmlDto>()
                           {
                                DataCopy.DeepCopy(this.MergedSubmissionUnit),
                                DataCopy.DeepCopy(this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last())
                           },
                           new SubmissionUnitXmlDto(null, 0),//schemaファイルから取得する場合このパラメータは使用しないため、適当なパラメータ渡す
                           0,
                           2)
                        ;
                    // The comparison set is built above. When SubmissionSerialNum is 1, it is a
                    // deep copy of the last unit alone. Otherwise, CheckPreparation.MergeEach
                    // merges deep copies of MergedSubmissionUnit and the last unit. CoUs without a
                    // priority number are skipped here.
                    foreach (var targetCoU in targetCouList.Where(row => row.PriorityNumber.DataValue != null))
                    {
                        // A CoU clashes when another CoU in the merged set has a matching status,
                        // the same context group and the same priority, but a different id. The id
                        // test stops a CoU from matching itself. Example: CoUs A and B, both in
                        // group G with priority "1", make each other fail, so two messages are
                        // produced.
                        if (mergedTargetSubmissionUnit.CoUList.Where(cou =>
                                                         Util.StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                                                        && cou.ContextGroupId.DataValue == targetCoU.ContextGroupId.DataValue
                                                        && cou.PriorityNumber.DataValue == targetCoU.PriorityNumber.DataValue
                                                        && cou.CoUId.DataValue != targetCoU.CoUId.DataValue).Count() > 0
                            )
                        {
                            isCheckOk = false;
                            message.Add(string.Format(
                                Properties.Resources.ResourceManager.GetString(msgId), "CoU(id@root値:" + targetCoU.CoUId.DataValue + ")", "priorityNumber@value", targetCoU.PriorityNumber.DataValue, "Application"));
                        }
                    }
                    break;
                case verificationTargetCouId:
                    if (this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count <= 2)
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }
                    // Targets are the last unit's CoUs whose status passes the parameter match and
                    // whose UpdateMode is empty. This is the same UpdateMode condition the pool
                    // uses.
                    var ruleTargetCouList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList
                        .Where(cou =>
                            Util.StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                            && string.IsNullOrEmpty(cou.UpdateMode.DataValue));
                    // A null id is skipped, since it cannot be compared meaningfully against the
                    // pool.
                    foreach (var targetCoU in ruleTargetCouList.Where(row => row.CoUId.DataValue != null))
                    {
                        // Only active CoUs were pooled. A target selected with a non-active status
                        // is therefore absent from the pool, and it fails only if its id appears
                        // at least twice from other sources.
                        if (checkStringList.Count(row => row == targetCoU.CoUId.DataValue) > 1)
                        {
                            isCheckOk = false;
                            message.Add(string.Format(
                                Properties.Resources.ResourceManager.GetString(msgId), "contextOfUse.id@root", "UUID", targetCoU.CoUId.DataValue, "Application"));
                        }
                    }
                    break;
                case verificationTargetSubmissionId:

                    // This case filters on the submission serial number rather than on a status
                    // value. Both match parameters are needed for that.
                    if (this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count <= 2)
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }
                    // The serial number is matched as text, so serial 3 is compared as "3" against
                    // parameters [0] and [1]. The check runs only when that match succeeds and the
                    // submission id is non-null.
                    if (Util.StringMatch.GetPerfectOrPartialMatch(this.SubmissionSerialNum.ToString(), this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                        && this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SubmissionId.DataValue != null
                        && checkStringList.Count(row => row == this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SubmissionId.DataValue) > 1)
                    {
                        isCheckOk = false;
                        message.Add(string.Format(
                            Properties.Resources.ResourceManager.GetString(msgId), "submission.id.item@root", "UUID", this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SubmissionId.DataValue, "Application"));
                    }
                    break;
                case verificationTargetReviewId:
                    if (this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count <= 2)
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }
                    // Reviews in the last unit are chosen by matching their StatusCode against the
                    // parameters. A null review id is excluded before counting.
                    var targetReview = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ReviewList
                        .Where(row =>
                            Util.StringMatch.GetPerfectOrPartialMatch(row.StatusCode.DataValue, this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                            && row.ReviewId.DataValue != null);
                    // Each review is checked separately against the pool, so two duplicated
                    // reviews give two messages.
                    foreach (var review in targetReview)
                    {
                        if (checkStringList.Count(row => row == review.ReviewId.DataValue) > 1)
                        {
                            isCheckOk = false;
                            message.Add(string.Format(
                                Properties.Resources.ResourceManager.GetString(msgId), "review.id@root", "UUID", review.ReviewId.DataValue, "Application"));
                        }
                    }
                    break;
                case verificationTargetApplicationId:
                    if (this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count <= 2)
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }
                    // This mirrors the submission id case. The serial number gates the check, and
                    // then the last unit's application id is counted in the pool.
                    if (Util.StringMatch.GetPerfectOrPartialMatch(this.SubmissionSerialNum.ToString(), this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                        && this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationId.DataValue != null
                        && checkStringList.Count(row => row == this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationId.DataValue) > 1)
                    {
                        isCheckOk = false;
                        message.Add(string.Format(
                            Properties.Resources.ResourceManager.GetString(msgId), "application.id.item@root", "UUID", this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationId.DataValue, "Application"));
                    }
                    break;
                case verificationTargetApplicationReferenceId:
                    // This case needs no match parameters. It looks only inside the last unit's
                    // application reference list, not the pool. References with a null id are
                    // ignored.
                    var referenceAppliList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationReferenceList
                        .Where(row => row.ReferencedApplicationId.DataValue != null);
                    foreach (var targetReferenceAppli in referenceAppliList)
                    {
                        // The count runs over the full reference list, the current entry included.
                        // A referenced id listed twice is therefore reported once for each copy,
                        // giving two messages. The scope in the message is "SubmissionUnit".
                        if (this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationReferenceList.Count(row => row.ReferencedApplicationId.DataValue == targetReferenceAppli.ReferencedApplicationId.DataValue) > 1)
                        {
                            isCheckOk = false;
                            message.Add(string.Format(
                                Properties.Resources.ResourceManager.GetString(msgId), "applicationReference", "applicationReference.id@root", targetReferenceAppli.ReferencedApplicationId.DataValue, "SubmissionUnit"));
                        }
                    }
                    break;
                case verificationTargetDocumentId:
                    // The filter is the one the pool uses for documents: empty UpdateMode and a
                    // non-null id. A new document's own id is always counted once in the pool.
                    var targetDocumentList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList
                        .Where(row => string.IsNullOrEmpty(row.UpdateMode.DataValue) && row.DocumentId.DataValue != null);
                    foreach (var targetDoc in targetDocumentList)
                    {
                        // A count above one means another pooled identifier of any kind has the
                        // same value as this document id.
                        if (checkStringList.Count(row => row == targetDoc.DocumentId.DataValue) > 1)
                        {
                            isCheckOk = false;
                            message.Add(string.Format(
                                Properties.Resources.ResourceManager.GetString(msgId), "document.id@root", "UUID", targetDoc.DocumentId.DataValue, "Application"));
                        }
                    }
                    break;
                case verificationTargetKeywordDefinitionValueItem:
                    // Targets are active keyword definitions whose DisplayNameUpdateMode is empty
                    // and whose code and code system OID are both non-null. Definitions are
                    // identified by the pair, not by the code alone.
                    var targetDefList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList
                        .Where(def => def.KeywordDefinitionCodeStatus.DataValue == CheckDefine.CouStatusActive && string.IsNullOrEmpty(def.DisplayNameUpdateMode.DataValue) && def.KeywordDefinitionCode.DataValue != null && def.KeywordDefinitionCodeOid.DataValue != null);
                    foreach (var targetDef in targetDefList)
                    {
                        // The count adds matches in the last unit, the target itself included, to
                        // matches in MergedSubmissionUnit, using the same active and empty-update
                        // filter. Example: one match in the current unit plus one in the merged
                        // unit gives 2, so it fails. The same pair twice in the current unit also
                        // fails.
                        if (this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.KeywordDefinitionList
                            .Where(def => def.KeywordDefinitionCodeStatus.DataValue == CheckDefine.CouStatusActive && string.IsNullOrEmpty(def.DisplayNameUpdateMode.DataValue))
                            .Where(row => row.KeywordDefinitionCode.DataValue == targetDef.KeywordDefinitionCode.DataValue && row.KeywordDefinitionCodeOid.DataValue == targetDef.KeywordDefinitionCodeOid.DataValue).Count()
                        + this.MergedSubmissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList
                            .Where(def => def.KeywordDefinitionCodeStatus.DataValue == CheckDefine.CouStatusActive && string.IsNullOrEmpty(def.DisplayNameUpdateMode.DataValue))
                            .Where(row => row.KeywordDefinitionCode.DataValue == targetDef.KeywordDefinitionCode.DataValue && row.KeywordDefinitionCodeOid.DataValue == targetDef.KeywordDefinitionCodeOid.DataValue).Count() > 1)
                        {
                            //MC項目下のコード／コードシステムでチェック
                            isCheckOk = false;
                            // The reported value joins code and code system with "/", matching the
                            // "item@code/@codeSystem" label.
                            message.Add(string.Format(
                                Properties.Resources.ResourceManager.GetString(msgId), "keywordDefinition", "item@code/@codeSystem", targetDef.KeywordDefinitionCode.DataValue + "/" + targetDef.KeywordDefinitionCodeOid.DataValue, "Application"));
                        }
                    }
                    break;
                case verificationTargetCategoryEventCode:
                    if (this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count <= 2)
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }
                    // The last unit's category event code must pass the parameter match and be
                    // non-null. It is then counted across the codes of every unit, the last one
                    // included, so any earlier unit with the same code produces a count of 2.
                    if (Util.StringMatch.GetPerfectOrPartialMatch(this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CategoryEventCode.DataValue, this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                        && this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CategoryEventCode.DataValue != null
                        && this.XmlCollectionDto.SubmissionUnitXmlDtoList.Count(row => row.CategoryEventCode.DataValue == this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CategoryEventCode.DataValue) > 1)
                    {
                        isCheckOk = false;
                        message.Add(string.Format(
                            Properties.Resources.ResourceManager.GetString(msgId), "categoryEvent", "categoryEvent.code@code", this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CategoryEventCode.DataValue, "Application"));
                    }
                    break;
                default:
                    // Any selector outside "1" to "10" is a parameter error. This includes a
                    // numeric string with padding, such as "01", because matching is exact string
                    // equality.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");

            }
            #endregion
            // The base class turns the pass flag and the collected messages into the returned
            // ErrorInfoDto. When all checks pass, the message list is empty.
            return CreateErrorInfo(isCheckOk, message);
        }
    }
}
