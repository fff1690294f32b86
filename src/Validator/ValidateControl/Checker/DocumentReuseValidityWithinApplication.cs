/*
 * Checks CoUs in the last submission unit that reference a document not added as new in that unit.
 * Such a document must have been added as new in an earlier unit whose submission unit code
 * matches the configured pattern. CoUs are selected by a status pattern from parameters 0 and 1,
 * and units are matched by a code pattern from parameters 2 and 3. Each failing CoU adds a message
 * with its CoU id and reference id.
 */
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// [C_MSG089]同ドシエ、同申請、異なるライフサイクルで再利用しているドキュメントの妥当性チェック
    /// </summary>
    public class DocumentReuseValidityWithinApplication : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG089";

        /// <summary>
        /// DocumentReuseValidityWithinApplicationクラスの新しいインスタンスを初期化します。
        /// </summary>
        public DocumentReuseValidityWithinApplication()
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

            // At least four parameters are needed, and none may be empty, or a ParameterError is
            // thrown.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 3)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                                              "パラメータが正しく設定されていません。");
            }

            // 対象CoUを抽出
            var cous = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(cou =>
                string.IsNullOrEmpty(cou.UpdateMode.DataValue) &&
                StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue,
                                                     CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter,
                                                     CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter) &&
                !string.IsNullOrEmpty(cou.ReferenceId.DataValue));

            // チェック対象となるリストを作成
            List<CoUDto> targetCoUList = new List<CoUDto>();
            // CoUs whose document is new in the last unit are not reuses and are dropped; the
            // remaining ones are deep-copied into targetCoUList.
            foreach (var cou in cous)
            {
                bool isExist = false;
                foreach (var doc in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(
                    row => string.IsNullOrEmpty(row.UpdateMode.DataValue)))
                {
                    if (cou.ReferenceId.DataValue == doc.DocumentId.DataValue)
                    {
                        isExist = true;
                        break;
                    }
                }

                if (!isExist)
                {
                    targetCoUList.Add(DataCopy.DeepCopy(cou));
                }
            }

            // チェック対象となる CoU が存在しない場合は処理終了
            if (targetCoUList.Count < 1)
            {
                return CreateErrorInfo(rtn, outMessages);
            }

            // Only targets whose document is new in some unit of the list are examined; a
            // reference to a document new in no unit passes silently.
            foreach (var target in targetCoUList.Where(
                target => XmlCollectionDto.SubmissionUnitXmlDtoList.Any(
                    unit => unit.DocumentList.Where(doc => string.IsNullOrEmpty(doc.UpdateMode.DataValue)).Any(
                        doc => doc.DocumentId.DataValue == target.ReferenceId.DataValue))))
            {
                bool isExist = false;

                // ドシエキーが同じ申請内であるかを確認
                for (int ii = 0; ii < XmlCollectionDto.SubmissionUnitXmlDtoList.Count - 1; ii++)
                {
                    // Only units whose SubmissionUnitCode matches the pattern from parameters 2
                    // and 3 can satisfy the reuse.
                    if (StringMatch.GetPerfectOrPartialMatch(XmlCollectionDto.SubmissionUnitXmlDtoList[ii].SubmissionUnitCode.DataValue,
                                             CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter,
                                             CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter))
                    {
                        foreach (var doc in XmlCollectionDto.SubmissionUnitXmlDtoList[ii].DocumentList.Where(
                            doc => string.IsNullOrEmpty(doc.UpdateMode.DataValue)))
                        {
                            if (doc.DocumentId.DataValue == target.ReferenceId.DataValue)
                            {
                                isExist = true;
                            }
                        }
                    }
                }

                // Example: if D1 was new only in a unit whose code fails the pattern, isExist
                // stays false and the CoU is reported.
                if (!isExist)
                {
                    outMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                                                  target.CoUId.DataValue, target.ReferenceId.DataValue));
                    rtn = false;
                }
            }

            return CreateErrorInfo(rtn, outMessages);
        }
    }
}
