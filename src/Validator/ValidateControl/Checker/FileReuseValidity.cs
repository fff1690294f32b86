/*
 * Checks documents added in the newest submission unit, meaning those with an empty update mode,
 * whose path climbs two levels with "../../". Such a path must stay inside the folder named by
 * that unit's eCTD number. Paths that do not begin with "../../" are not checked at all, and a
 * null path is treated as empty.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 文書ファイルの再利用妥当性チェック（INDOnly）
    /// </summary>
    public class FileReuseValidity : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG092";

        /// <summary>
        /// パスチェック
        /// </summary>
        private static readonly string pathCheck = "../../";

        /// <inheritdoc/>
        public override ErrorInfoDto Validate()
        {
            // エラーフラグの初期値をtrueで作成する
            bool isSuccess = true;

            //エラー情報
            List<string> errorInfo = new System.Collections.Generic.List<string>();

            var documentDtoList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(row => 
                                  string.IsNullOrEmpty(row.UpdateMode.DataValue));
            // 送信単位情報.ECTD送信情報.ECTD番号
            var ectdNo = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().ECTDSubmissionInfoDto.ECTDNumber;
            
            foreach (var docInfo in documentDtoList)
            {
                // 相対パスに(../../)が含まれている場合
                if ((docInfo.DocumentPath.DataValue ?? "").StartsWith(pathCheck))
                {
                    // With an eCTD number of 0005, "../../0005/m1/a.pdf" passes and
                    // "../../0004/m1/a.pdf" adds a message. The trailing slash stops
                    // "../../00050/" from matching.
                    if (!(docInfo.DocumentPath.DataValue ?? "").StartsWith(pathCheck + ectdNo + "/"))
                    {
                        errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId),
                        docInfo.DocumentId.DataValue, docInfo.DocumentPath.DataValue));
                        // One failing document marks the whole result failed, but the loop
                        // continues so that every offending document gets its own message.
                        isSuccess = false;
                    }
                }
            }

            return CreateErrorInfo(isSuccess, errorInfo);
        }
    }
}
