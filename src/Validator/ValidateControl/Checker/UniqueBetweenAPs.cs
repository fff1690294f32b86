/*
 * Checks that identifiers in the latest submission unit are not already in use.
 * ApUniqueDataAccess, over DbAccess, is asked whether each UUID exists in applications or
 * documents for the ectdNumber read from SubmissionIdExtention. The last parameter picks one
 * target: the submission unit id, the submission id, reviews, the application id or documents. The
 * single-id checks return null when nothing is wrong, and Validate then uses a passing result. The
 * review and document checks always build a result, with one message per id found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// C_MSG064のチェック
    /// </summary>
    public class UniqueBetweenAPs : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG064";

        public UniqueBetweenAPs()
        {
        }

        /// <summary>
        /// バリデーション
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            // The rule runs only when DoOuterAPCheck differs from CheckDefine.DoNotOuterAp.
            // Otherwise it throws an Others-type exception instead of returning a result.
            if (DoOuterAPCheck == CheckDefine.DoNotOuterAp)
                throw new ValidationException(ValidationException.ExceptionType.Others, "検証ツールで呼び出されました。");

            // An empty parameter list, or any empty entry, is rejected. Options 1 and 5 need only
            // the option entry itself, while options 2, 3 and 4 also read entries 0 and 1.
            if (CheckRuleInfoDto.CheckRuleParameterDtoList?.Count == 0 || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");

            var latestSubmissionUnit = XmlCollectionDto.SubmissionUnitXmlDtoList.Last();
            // Passed to every lookup together with the UUID being checked.
            var ectdNumber = latestSubmissionUnit.SubmissionDto.SubmissionIdExtention.DataValue;
            // Built once and returned for options 1, 2 and 4 whenever their check yields null.
            var defaultOutputInfo = CreateErrorInfo(true, new List<string>());

            var optionDescription = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;
            switch (optionDescription)
            {
                case "1":
                    return ValidateSubmissionUnit(latestSubmissionUnit, ectdNumber) ?? defaultOutputInfo;
                case "2":
                    return ValidateSubmission(latestSubmissionUnit, ectdNumber) ?? defaultOutputInfo;
                case "3":
                    // Options 3 and 5 return their result directly, since those checks never yield
                    // null.
                    return ValidateReview(latestSubmissionUnit, ectdNumber);
                case "4":
                    return ValidateApplication(latestSubmissionUnit, ectdNumber) ?? defaultOutputInfo;
                case "5":
                    return ValidateDocument(latestSubmissionUnit, ectdNumber);
                default:
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
        }

        /// <summary>
        /// Submission Unit の参照IDを検証する
        /// </summary>
        /// <param name="latestSubmissionUnit"></param>
        /// <param name="ectdNumber"></param>
        /// <returns></returns>
        private ErrorInfoDto ValidateSubmissionUnit(SubmissionUnitXmlDto latestSubmissionUnit, string ectdNumber)
        {
            // A missing id is not checked and counts as passing.
            if (latestSubmissionUnit.SubmissionUnitId.DataValue == null) return null;

            var dac = new ApUniqueDataAccess(DbAccess);
            // When the lookup reports the id as existing, the result fails with one message built
            // from msgId, the attribute label and the id.
            if (dac.UuidExistsInApplications(latestSubmissionUnit.SubmissionUnitId.DataValue, ectdNumber))
                return CreateErrorInfo(false, new List<string> { string.Format(Resources.ResourceManager.GetString(msgId), "submisionUnit.id@root", latestSubmissionUnit.SubmissionUnitId.DataValue) });

            return null;
        }

        /// <summary>
        /// Submission の参照IDを検証する
        /// </summary>
        /// <param name="latestSubmissionUnit"></param>
        /// <param name="ectdNumber"></param>
        /// <returns></returns>
        private ErrorInfoDto ValidateSubmission(SubmissionUnitXmlDto latestSubmissionUnit, string ectdNumber)
        {
            // Three entries are needed here: the match value, the match flag and the option in the
            // last position.
            if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count < 3)
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");

            // パラメータで指定された通番でない場合、バリデーションはしない
            var subSerialNum = SubmissionSerialNum.ToString();
            var specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            var flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            // SubmissionSerialNum is turned into a string and matched against parameter 0 under
            // the flag in parameter 1. When it does not match, the check is skipped and Validate
            // returns the passing result.
            if (!StringMatch.GetPerfectOrPartialMatch(subSerialNum, specifiedValue, flag)) return null;

            // A null submission id is skipped in the same way and also passes.
            if (latestSubmissionUnit.SubmissionDto.SubmissionId.DataValue == null) return null;

            var dac = new ApUniqueDataAccess(DbAccess);
            if (dac.UuidExistsInApplications(latestSubmissionUnit.SubmissionDto.SubmissionId.DataValue, ectdNumber))
                return CreateErrorInfo(false, new List<string> { string.Format(Resources.ResourceManager.GetString(msgId), "submission.id.item@root", latestSubmissionUnit.SubmissionDto.SubmissionId.DataValue) });

            return null;
        }

        /// <summary>
        /// Review の参照IDを検証する
        /// </summary>
        /// <param name="latestSubmissionUnit"></param>
        /// <param name="ectdNumber"></param>
        /// <returns></returns>
        private ErrorInfoDto ValidateReview(SubmissionUnitXmlDto latestSubmissionUnit, string ectdNumber)
        {
            if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count < 3)
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");

            bool result = true;
            var failReviewIdList = new List<string>();
            // Only reviews whose status code matches parameter 0 under flag 1, and that have an
            // id, are looked up. With no such review, the result passes with an empty message
            // list.
            var latestReviewList = latestSubmissionUnit.SubmissionDto.ReviewList
                .Where(row => StringMatch.GetPerfectOrPartialMatch(row.StatusCode.DataValue, CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter)
                              && row.ReviewId.DataValue != null);

            var dac = new ApUniqueDataAccess(DbAccess);
            foreach (var review in latestReviewList)
            {
                // Each review id found adds its own message, so two reused ids give two messages
                // in one failing result.
                if (dac.UuidExistsInApplications(review.ReviewId.DataValue, ectdNumber))
                {
                    result = false;
                    failReviewIdList.Add(string.Format(Resources.ResourceManager.GetString(msgId), "review.id@root", review.ReviewId.DataValue));
                }
            }

            return CreateErrorInfo(result, failReviewIdList);
        }

        /// <summary>
        /// application の参照IDを検証する
        /// </summary>
        /// <param name="latestSubmissionUnit"></param>
        /// <param name="ectdNumber"></param>
        /// <returns></returns>
        private ErrorInfoDto ValidateApplication(SubmissionUnitXmlDto latestSubmissionUnit, string ectdNumber)
        {
            if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count < 3)
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");

            // パラメータで指定された通番でない場合、バリデーションはしない
            var subSerialNum = SubmissionSerialNum.ToString();
            var specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            var flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            // As for submissions, this option applies only when the serial number matches the
            // configured value. A mismatch, or a null application id, returns null, which Validate
            // turns into a pass.
            if (!StringMatch.GetPerfectOrPartialMatch(subSerialNum, specifiedValue, flag)) return null;

            if (latestSubmissionUnit.SubmissionDto.ApplicationDto.ApplicationId.DataValue == null) return null;

            var dac = new ApUniqueDataAccess(DbAccess);
            // The application id is looked up in applications for the same ectdNumber.
            if (dac.UuidExistsInApplications(latestSubmissionUnit.SubmissionDto.ApplicationDto.ApplicationId.DataValue, ectdNumber))
                return CreateErrorInfo(false, new List<string> { string.Format(Resources.ResourceManager.GetString(msgId), "application.id.item@root", latestSubmissionUnit.SubmissionDto.ApplicationDto.ApplicationId.DataValue) });

            return null;
        }

        /// <summary>
        /// document の参照IDを検証する
        /// </summary>
        /// <param name="latestSubmissionUnit"></param>
        /// <param name="ectdNumber"></param>
        /// <returns></returns>
        private ErrorInfoDto ValidateDocument(SubmissionUnitXmlDto latestSubmissionUnit, string ectdNumber)
        {
            bool result = true;
            var failDocumentIdList = new List<string>();
            // Only documents with no update mode and a non-null id are checked. Their ids are
            // looked up in documents rather than in applications.
            var latestDocumentList = latestSubmissionUnit.DocumentList
                .Where(row => string.IsNullOrEmpty(row.UpdateMode.DataValue) && row.DocumentId.DataValue != null);

            var dac = new ApUniqueDataAccess(DbAccess);
            foreach (var document in latestDocumentList)
            {
                if (dac.UuidExistsInDocuments(document.DocumentId.DataValue, ectdNumber))
                {
                    result = false;
                    failDocumentIdList.Add(string.Format(Resources.ResourceManager.GetString(msgId), "document.id@root", document.DocumentId.DataValue));
                }
            }

            // Fails when at least one document id was found, with one message per id; otherwise it
            // passes with an empty list.
            return CreateErrorInfo(result, failDocumentIdList);
        }
    }
}
