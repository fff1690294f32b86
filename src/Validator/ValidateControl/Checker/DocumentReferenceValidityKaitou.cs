/*
 * Checks that every active CoU in the newest submission unit with a reference ID points at a
 * document in that same unit. A document counts only when its ID equals the reference and its
 * update mode is empty. Each CoU without such a document adds a message and fails the result.
 */
using System.Collections.Generic;
using System.Linq;

using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 参照先文書有効性チェック
    /// </summary>
    public class DocumentReferenceValidityKaitou : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG070";
        /// <summary>
        /// 初期化
        /// </summary>
        public DocumentReferenceValidityKaitou()
            : base()
        {
        }

        /// <summary>
        /// チェック実行
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool returnFlag = true;
            var msgIds = new List<string>();

            var activeCouList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && !string.IsNullOrEmpty(row.ReferenceId.DataValue));
            foreach (var cou in activeCouList)
            {
                // Set to true when a matching document is found. It stays false otherwise, which
                // is what triggers the error below.
                var miss = false;
                // Only the last submission unit's documents are searched, so a document present
                // only in earlier units does not satisfy the reference.
                var targetDocList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList;
                foreach (var doc in targetDocList)
                {
                    if (cou.ReferenceId.DataValue == doc.DocumentId.DataValue && string.IsNullOrEmpty(doc.UpdateMode.DataValue))
                    {
                        miss = true;
                        break;
                    }
                }
                if (!miss)
                {
                    returnFlag = false;
                    msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, cou.ReferenceId.DataValue));
                }
            }
            return this.CreateErrorInfo(returnFlag, msgIds);
        }

    }
}
