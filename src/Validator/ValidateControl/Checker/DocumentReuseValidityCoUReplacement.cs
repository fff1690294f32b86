/*
 * Flags active study CoUs in the newest submission unit whose related-CoU list does not cover
 * every CoU with the same reference ID in the merged submission unit. Only CoUs with at least one
 * related CoU are examined, and each failing CoU adds one formatted C_MSG091 message.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 文書の再利用妥当性チェック（屈出Only）
    /// </summary>
    public class DocumentReuseValidityCoUReplacement : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG091";

        /// <inheritdoc/>
        public override ErrorInfoDto Validate() 
        {
            // エラーフラグの初期値をtrueで作成する
            bool isSuccess = true;

            //エラー情報
            List<string> errorInfo = new System.Collections.Generic.List<string>();

            // Current S／Uから調査のCoUを取得する
            foreach (var cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().GetStudyCoU()
                .Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && row.RelatedCoUList.Count > 0))
            {
                // This stays true when the merged unit has no CoU with this reference ID, so such
                // a CoU passes. One missing related ID is enough to fail it, which is why the loop
                // breaks.
                var isExit = true;
                foreach (var compareCoU in MergedSubmissionUnit.CoUList.Where(row => row.ReferenceId.DataValue == cou.ReferenceId.DataValue))
                {
                    if (cou.RelatedCoUList.Any(row => row.RelatedCoUId.DataValue == compareCoU.CoUId.DataValue) == false)
                    {
                        isExit = false;
                        break;
                    }
                }
                if (isExit == false)
                {
                    // The CoU's own ID and its reference ID are passed as the first and second
                    // format arguments.
                    errorInfo.Add(string.Format(Resources.ResourceManager.GetString(msgId),
                        cou.CoUId.DataValue, cou.ReferenceId.DataValue));
                    isSuccess = false;
                }
            }

            return CreateErrorInfo(isSuccess, errorInfo);
        }
    }
}
