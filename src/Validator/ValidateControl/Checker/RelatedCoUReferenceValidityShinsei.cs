/*
 * Reports every related-CoU reference whose target id is absent from the merged submission unit's
 * CoU list. Only active CoUs in the newest submission unit that list at least one related CoU are
 * checked. Each missing target adds one formatted C_MSG078 message, and the flag and messages go
 * to CreateErrorInfo.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class RelatedCoUReferenceValidityShinsei : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG078";
        public RelatedCoUReferenceValidityShinsei() { }
        public override ErrorInfoDto Validate()
        {
            bool chkResult = true;
            List<string> msgArgList = new List<string>();

            foreach (var cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList
                                                .Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && row.RelatedCoUList.Count > 0))
            {
                foreach (var targetRelated in cou.RelatedCoUList)
                {
                    // Example: CoU A relates to B and C while the merged list holds only B; the
                    // rule fails with one message built from A and C.
                    if (!MergedSubmissionUnit.CoUList.Any(row => row.CoUId.DataValue == targetRelated.RelatedCoUId.DataValue))
                    {
                        chkResult = false;
                        msgArgList.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, targetRelated.RelatedCoUId.DataValue));
                    }
                }
            }

            return CreateErrorInfo(chkResult, msgArgList);
        }
    }
}
