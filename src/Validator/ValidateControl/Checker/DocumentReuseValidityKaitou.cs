/*
 * Checks that each active CoU in the last submission unit that has no update mode and a non-empty
 * ReferenceId points to a document added as new, with no update mode, in that same unit. That
 * document must also be referenced by no other CoU in the unit. A CoU that fails either condition
 * adds one message with its CoU id and reference id.
 */
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// [C_MSG090]改訂にて使うドキュメントは参照ドキュメントと参照元CoU1者関係
    /// </summary>
    public class DocumentReuseValidityKaitou : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG090";

        /// <summary>
        /// DocumentReuseValidityKaitouクラスの新しいインスタンスを初期化します。
        /// </summary>
        public DocumentReuseValidityKaitou()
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

            var cous = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row =>
                string.IsNullOrEmpty(row.UpdateMode.DataValue) &&
                row.CoUStatus.DataValue == CheckDefine.CouStatusActive &&
                !string.IsNullOrEmpty(row.ReferenceId.DataValue));

            foreach (var cou in cous)
            {
                bool isCouNewDoc = false;

                // 同一申請内ドシエに新規のみ使用しているかを確認
                foreach (var doc in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(
                    row => string.IsNullOrEmpty(row.UpdateMode.DataValue)))
                {
                    if (cou.ReferenceId.DataValue == doc.DocumentId.DataValue)
                    {
                        isCouNewDoc = true;
                        break;
                    }
                }

                // 同じ申請区分に複数使用されている場合はエラー
                if (isCouNewDoc)
                {
                    int cnt = 0;
                    // The count runs over every CoU in the last unit, whatever its status or
                    // update mode, and includes the CoU itself, so cnt is at least 1 here.
                    foreach (var c in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
                    {
                        if (cou.ReferenceId.DataValue == c.ReferenceId.DataValue)
                        {
                            cnt++;
                        }
                    }

                    // Example: two CoUs both referencing document D1 give cnt 2, so each
                    // qualifying CoU referencing D1 is reported.
                    if (cnt > 1)
                    {
                        isCouNewDoc = false;
                    }
                }

                if (!isCouNewDoc)
                {
                    outMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                                                  cou.CoUId.DataValue, cou.ReferenceId.DataValue));
                    rtn = false;
                }
            }

            return CreateErrorInfo(rtn, outMessages);
        }
    }
}
