/*
 * Flags related-CoU links that cross context groups. Each active CoU in the newest submission unit
 * that lists related CoUs is checked. Every related ID is looked up in the merged submission
 * unit's CoU list, and a message is added when the found CoU's context group differs from the
 * checking CoU's.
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
    /// CoU/ContextGroup同一性チェック
    /// </summary>
    public class CoUIdentity : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG069";
        /// <summary>
        /// 初期化
        /// </summary>
        public CoUIdentity()
            : base()
        {
        }

        /// <summary>
        /// チェックを実行する
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool returnFlag = true;
            var msgIds = new List<string>();

            var couList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && row.RelatedCoUList.Count > 0);
            foreach (var cou in couList)
            {
                foreach (var targetRelatedCou in cou.RelatedCoUList)
                {
                    // Only the first CoU with that ID in the merged unit is compared. An ID with
                    // no match there is skipped without an error.
                    var ret = this.MergedSubmissionUnit.CoUList.FirstOrDefault(cou1 => cou1.CoUId.DataValue == targetRelatedCou.RelatedCoUId.DataValue);

                    if (ret != null && ret.ContextGroupId.DataValue != cou.ContextGroupId.DataValue)
                    {
                        returnFlag = false;
                        // One message is added per mismatching link, giving the checking CoU's ID
                        // and then the related CoU's ID, so a CoU with two bad links yields two
                        // messages.
                        msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, ret.CoUId.DataValue));
                    }
                }
            }

            return this.CreateErrorInfo(returnFlag, msgIds);
        }
    }

}
