/*
 * Compares one header field, chosen by the last configured rule parameter, between the newest
 * submission unit and the one before it. It reports C_MSG096 when the two values are equal.
 * Parameters "1" to "7" select the submission ID, its extension, the submission code, its code
 * system, the application ID, the application code and its code system. With fewer than two units
 * there is nothing to compare and the rule succeeds, while an empty or unknown parameter throws a
 * ValidationException.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// ライフサイクル上同一性のチェック（INDOnly）
    /// </summary>
    public class LifeCycleIdentity : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG096";

        /// <summary>
        /// 提出ID
        /// </summary>
        private const string verificationTargetSubmissionId = "1";

        /// <summary>
        /// 提出ID.拡張子
        /// </summary>
        private const string verificationTargetSubmissionExtension = "2";

        /// <summary>
        /// 提出コード
        /// </summary>
        private const string verificationTargetSubmissionCode = "3";

        /// <summary>
        /// 提出コードのOID
        /// </summary>
        private const string verificationTargetSubmissionCodeOid = "4";

        /// <summary>
        /// 申請ID
        /// </summary>
        private const string verificationTargetApplicationId = "5";

        /// <summary>
        /// 申請コード
        /// </summary>
        private const string verificationTargetApplicationCode = "6";

        /// <summary>
        /// 申請コードのOID
        /// </summary>
        private const string verificationTargetApplicationCodeOid = "7";

        /// <inheritdoc/>
        public override ErrorInfoDto Validate() 
        {
            //最新のサブミッションユニットのヘッダデータが、一つ前のサブミッションユニットのヘッダデータと
            //比較して下記提出IDのうち、パラメータとして与えられたXMLタグの内容が一致した場合、エラーと判定する
            //提出ID、提出ID.拡張子
            //提出コード、提出コードのOID
            //申請ID
            //申請コード、申請コードのOID

            // エラーフラグの初期値をtrueで作成する
            bool isSuccess = true;
            //エラー情報
            List<string> errorInfo = new System.Collections.Generic.List<string>();

            //パラメータチェック
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // This is thrown before the unit count is read, so a bad configuration is reported
                // even when only one submission unit exists.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,"パラメータが正しく設定されていません。");
            }

            //指定パラメータ
            var verificationTargetParameter = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            //サブミッションユニット数
            var submissionUnitCount = XmlCollectionDto.SubmissionUnitXmlDtoList.Count;

            //比較対象が無い場合、処理終了
            if (submissionUnitCount < 2)
            {
                // A single unit has no predecessor, so the empty error list is returned as
                // success.
                return CreateErrorInfo(isSuccess, errorInfo);
            }

            // The parameter is matched as a string, so "01" or " 1" matches no case and falls to
            // default.
            switch (verificationTargetParameter)
            {
                case verificationTargetSubmissionId:
                    // Index count - 2 is the unit just before the last. With three units, index 1
                    // is compared against index 2, which is what Last() returns.
                    if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SubmissionId.DataValue == XmlCollectionDto.SubmissionUnitXmlDtoList[submissionUnitCount - 2].SubmissionDto.SubmissionId.DataValue)
                    {
                        // The XML location of the compared value is passed as the only format
                        // argument, so the message shows which field matched.
                        errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId), "submission.id.item@root"));
                        // Setting isSuccess together with the message keeps the returned flag in
                        // step with the list passed to CreateErrorInfo.
                        isSuccess = false;
                    }
                    break ;
                case verificationTargetSubmissionExtension:
                    if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SubmissionIdExtention.DataValue == XmlCollectionDto.SubmissionUnitXmlDtoList[submissionUnitCount - 2].SubmissionDto.SubmissionIdExtention.DataValue)
                    {
                        errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId), "submission.id.item@extension"));
                        isSuccess = false;
                    }
                    break;
                case verificationTargetSubmissionCode:
                    // As in every case, only equality is reported, so a submission code that
                    // changed between the two units passes.
                    if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SubmissionCode.DataValue == XmlCollectionDto.SubmissionUnitXmlDtoList[submissionUnitCount - 2].SubmissionDto.SubmissionCode.DataValue)
                    {
                        errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId), "submission.code@code"));
                        isSuccess = false;
                    }
                    break;
                case verificationTargetSubmissionCodeOid:
                    if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SubmissionCodeOid.DataValue == XmlCollectionDto.SubmissionUnitXmlDtoList[submissionUnitCount - 2].SubmissionDto.SubmissionCodeOid.DataValue)
                    {
                        errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId), "submission.code@codeSystem"));
                        isSuccess = false;
                    }
                    break;
                case verificationTargetApplicationId:
                    // The application fields are read through each unit's
                    // SubmissionDto.ApplicationDto rather than from SubmissionDto directly.
                    if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationId.DataValue == XmlCollectionDto.SubmissionUnitXmlDtoList[submissionUnitCount - 2].SubmissionDto.ApplicationDto.ApplicationId.DataValue)
                    {
                        errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId), "application.id.item@root"));
                        isSuccess = false;
                    }
                    break;
                case verificationTargetApplicationCode:
                    if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationCode.DataValue == XmlCollectionDto.SubmissionUnitXmlDtoList[submissionUnitCount - 2].SubmissionDto.ApplicationDto.ApplicationCode.DataValue)
                    {
                        errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId), "application.code@code"));
                        isSuccess = false;
                    }
                    break;
                case verificationTargetApplicationCodeOid:
                    if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationCodeOid.DataValue == XmlCollectionDto.SubmissionUnitXmlDtoList[submissionUnitCount - 2].SubmissionDto.ApplicationDto.ApplicationCodeOid.DataValue)
                    {
                        errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId), "application.code@codeSystem"));
                        isSuccess = false;
                    }
                    break;
                default:
                    // Any parameter outside "1" to "7" ends the rule with the same parameter error
                    // as the missing-parameter check.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError,"パラメータが正しく設定されていません。");
            }

            // Each case compares exactly one field, so at most one message is added, and isSuccess
            // is false only when that comparison matched.
            return CreateErrorInfo(isSuccess, errorInfo);
        }
    }
}
