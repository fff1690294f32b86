/*
 * Checks CoUs in the last submission unit whose referenced document lies outside both the last
 * unit and the merged unit, so it must come from another application. It runs only when the outer
 * database check is enabled and six rule parameters are configured. For each such document known
 * to the database, three checks run in order: the lifecycle code of the unit it came from, the
 * application status, and the original submission code. The first failing check adds a message
 * naming that condition and ends the checks for that CoU. Referenced documents unknown to the
 * database are not reported.
 */
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Common.Constants;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// [C_MSG088]他申請、異なる状態のeCTDで再利用しているドキュメントの妥当性チェック
    /// </summary>
    public class DocumentReuseValidityOutsideApplication : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG088";
        /// <summary>
        /// Compared for exact equality with the APPLICATION_STATUS column read from the database.
        /// </summary>
        private static readonly string statusAccepted = "03";

        /// <summary>
        /// DocumentReuseValidityOutsideApplicationクラスの新しいインスタンスを初期化します。
        /// </summary>
        public DocumentReuseValidityOutsideApplication()
        {
        }
        
        /// <summary>
        /// <para>検証対象に対し、チェックロジックを実行します。</para>
        /// <para>チェック結果、エラー情報等を</para>
        /// <para>ErrorInfoFormationDtoにセットし返却する</para>
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool rtn = true;
            List<string> outMessages = new List<string>();

            // The check needs database access, so it throws when called in the mode where outer
            // checks are disabled.
            if (DoOuterAPCheck == CheckDefine.DoNotOuterAp)
            {
                throw new ValidationException(ValidationException.ExceptionType.Others,
                                              "検証ツールで呼び出されました。");
            }

            // At least six parameters are needed, and none may be empty; they form three pairs of
            // a value and a match flag.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 5)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                                              "パラメータが正しく設定されていません。");
            }

            // Each value/flag pair is passed to StringMatch.GetPerfectOrPartialMatch, where the
            // flag selects the kind of match.
            string status = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            string statusFlg = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;

            string lifeCycleValue = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;
            string lifeCycleFlg = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter;

            string submissionCode = CheckRuleInfoDto.CheckRuleParameterDtoList[4].Parameter;
            string submissionFlg = CheckRuleInfoDto.CheckRuleParameterDtoList[5].Parameter;

            // 対象CoUを抽出
            var cous = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(cou =>
                string.IsNullOrEmpty(cou.UpdateMode.DataValue) &&
                StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, status, statusFlg) &&
                !string.IsNullOrEmpty(cou.ReferenceId.DataValue));

            // チェック対象となるリストを作成
            List<CoUDto> targetCoUList = new List<CoUDto>();
            foreach (var targetCou in cous)
            {
                bool isSelfCheck = false;
                // A document found in the last unit or the merged unit is reused inside this
                // application and is left to other checks.
                if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Any(
                    doc => targetCou.ReferenceId.DataValue == doc.DocumentId.DataValue))
                {
                    isSelfCheck = true;
                }
                else if (MergedSubmissionUnit.DocumentList.Any(
                    doc => targetCou.ReferenceId.DataValue == doc.DocumentId.DataValue))
                {
                    isSelfCheck = true;
                }

                if (!isSelfCheck)
                {
                    targetCoUList.Add(targetCou.DeepCopy());
                }
            }

            // 対象が存在しない場合は処理終了
            if (targetCoUList.Count < 1)
            {
                return CreateErrorInfo(rtn, outMessages);
            }

            // 判定用DataAccess
            DocumentReuseValidityOutsideApplicationDataAccess dataAccess
                = new DocumentReuseValidityOutsideApplicationDataAccess(DbAccess);

            foreach (var cou in targetCoUList)
            {
                // A referenced id absent from the database produces no message.
                if (dataAccess.IsExists(cou.ReferenceId.DataValue))
                {
                    // A null table from the query leaves lifeCycle null, which counts as a failure
                    // below.
                    string lifeCycle
                        = dataAccess.SelectSubmissionUnitCode(cou.ReferenceId.DataValue)
                                    ?.Rows[0]["CODE"].ToString();
                    // The stored code is compared with the value that
                    // CheckDefine.GetLifeCycleValue derives from the third parameter, using the
                    // fourth parameter as match flag.
                    if (lifeCycle == null
                        || !StringMatch.GetPerfectOrPartialMatch(lifeCycle,
                                                                 CheckDefine.GetLifeCycleValue(lifeCycleValue),
                                                                 lifeCycleFlg))
                    {
                        rtn = false;
                        outMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                                                      cou.CoUId.DataValue, cou.ReferenceId.DataValue,
                                                      "申請ライフサイクルで提出された"));
                        // 次のドキュメントのチェック
                        continue;
                    }

                    string shinsaStatus
                        = dataAccess.SelectShinsaStatus(cou.ReferenceId.DataValue)
                                    ?.Rows[0]["APPLICATION_STATUS"].ToString();
                    // A null status or any value other than statusAccepted fails.
                    if (shinsaStatus == null
                        || shinsaStatus?.Equals(statusAccepted) == false)
                    {
                        rtn = false;
                        outMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                                                      cou.CoUId.DataValue, cou.ReferenceId.DataValue,
                                                      "承認された申請の"));
                        // 次のドキュメントのチェック
                        continue;
                    }

                    string originalSubmissionCode
                        = dataAccess.SelectSubmissionCode(cou.ReferenceId.DataValue)
                                    ?.Rows[0]["CODE"].ToString();
                    // The last stage matches the original unit's submission code against the fifth
                    // parameter, with the sixth as match flag.
                    if (originalSubmissionCode == null
                        || !StringMatch.GetPerfectOrPartialMatch(originalSubmissionCode, submissionCode, submissionFlg))
                    {
                        rtn = false;
                        outMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                                                      cou.CoUId.DataValue, cou.ReferenceId.DataValue,
                                                      "正本提出されたeCTDの"));
                    }
                }
            }

            return CreateErrorInfo(rtn, outMessages);
        }
    }
}
