/*
 * Checks that each active, non-updated CoU in the newest submission unit with a reference ID
 * points at an existing document. The reference is first looked for among the documents of all
 * submission units in the collection. If that fails and outer lookups are enabled,
 * LatestDocumentDataAccess is queried by the reference ID. Each unresolved CoU adds a message, and
 * when outer lookups are off the rule's error category is also set to Confirmation.
 */
using System.Collections.Generic;
using System.Linq;

using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 参照先文書有効性チェック
    /// </summary>
    public class DocumentReferenceValidityShinsei : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG071";
        /// <summary>
        /// 初期化
        /// </summary>
        public DocumentReferenceValidityShinsei()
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
            var activeCouList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList
                .Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && string.IsNullOrEmpty(row.UpdateMode.DataValue) && !string.IsNullOrEmpty(row.ReferenceId.DataValue))
                .ToList();

            foreach (var cou in activeCouList)
            {
                var miss = false;
                // The flattened list covers the documents of every submission unit, not only the
                // last, and it is rebuilt for each CoU.
                var targetDocList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.SelectMany(row => row.DocumentList).ToList();

                // 今回申請の提出単位に存在するか
                if (CheckDocument(cou.ReferenceId.DataValue, targetDocList))
                {
                    miss = true;
                }
                // 申請内を通して見つからなかった場合、過去申請データ内から該当するデータがあるか
                else if (this.DoOuterAPCheck == CheckDefine.DoOuterAp)
                {
                    var latestDocumentDataAccess = new LatestDocumentDataAccess(this.DbAccess);
                    var dt = latestDocumentDataAccess.SelectReferencePathId(cou.ReferenceId.DataValue);
                    // Any returned row counts as a match. A null table or zero rows leaves the
                    // reference unresolved.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        miss = true;
                    }
                }

                if (!miss)
                {
                    if (this.DoOuterAPCheck == CheckDefine.DoNotOuterAp && !miss)
                    {
                        // This changes the rule's own CheckRuleInfoDto rather than a local value.
                        // If DoOuterAPCheck equals neither constant, neither the lookup nor this
                        // change happens.
                        this.CheckRuleInfoDto.ErrorKubun = ValidationResult.Confirmation;
                    }
                    returnFlag = false;
                    msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, cou.ReferenceId.DataValue));
                }
            }
            return this.CreateErrorInfo(returnFlag, msgIds);
        }

        /// <summary>
        /// 存在するかチェック
        /// </summary>
        /// <param name="targetDocId">対象Document</param>
        /// <param name="docList">documentList</param>
        /// <returns></returns>
        private bool CheckDocument(string targetDocId, List<DocumentDto> docList)
        {
            var ret = false;

            // Documents carrying an update mode are ignored even when their ID matches. For
            // example, a document with ID "d1" and a non-empty update mode does not satisfy
            // reference "d1".
            if (docList.Any(row => row.DocumentId.DataValue == targetDocId && string.IsNullOrEmpty(row.UpdateMode.DataValue)))
            {
                ret = true;
            }

            return ret;
        }

    }
}
