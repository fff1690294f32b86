/*
 * Reports each document in the latest submission that has an empty update mode and is referenced
 * by no CoU of that same submission. Each such document adds a message carrying its document ID
 * and makes the result fail.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 提出されている全ての文書がCoUに参照されていない。
    /// </summary>
    public class UnreferencedDocument : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG099";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public UnreferencedDocument()
        {
        }

        /// <summary>
        /// チェック処理を行います。
        /// </summary>
        /// <returns>エラー情報。</returns>
        public override ErrorInfoDto Validate()
        {
            bool retVal = true;
            List<string> messageList = new List<string>();

            // 最新サブミッションから解析文書一覧を取得、更新モードが未設定のみ
            var documentList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(doc => String.IsNullOrEmpty(doc.UpdateMode.DataValue));

            // Documents with any update mode set are removed by the filter above and never
            // reported.
            foreach (var document in documentList)
            {   // 文書ごと
                bool cou = false;
                // Only CoUs of the latest submission count, so a reference from another submission
                // does not satisfy the check. The scan stops at the first CoU whose reference ID
                // equals the document ID.
                foreach (CoUDto row in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
                {   // CoUから参照されているか
                    if (row.ReferenceId.DataValue == document.DocumentId.DataValue)
                    {   // 参照設定されている
                        cou = true;
                        break;
                    }
                }
                if (!cou)
                {   // 参照されていない
                    messageList.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(msgId), document.DocumentId.DataValue));
                    retVal = false;

                }
            }
            return CreateErrorInfo(retVal, messageList);
        }

    }
}
