/*
 * Flags documents in the newest submission unit that carry an update mode but have no counterpart,
 * with the same DocumentId and an empty update mode, in any submission unit of the collection.
 * Each such document adds one C_MSG084 message holding its id.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class UpdateModeNotApplied : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG084";

        public UpdateModeNotApplied() { }

        public override ErrorInfoDto Validate()
        {
            bool chkResult = true;
            List<string> msgArgList = new List<string>();

            foreach (var targetDoc in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList
                                                      .Where(row => !string.IsNullOrEmpty(row.UpdateMode.DataValue)))
            {
                // The search spans every unit, the newest included. Example: document D with an
                // update mode in the newest unit passes if an earlier unit holds D with an empty
                // mode.
                if (!XmlCollectionDto.SubmissionUnitXmlDtoList.Any(unit => unit.DocumentList.Any(row => row.DocumentId.DataValue == targetDoc.DocumentId.DataValue &&
                                                                                                        string.IsNullOrEmpty(row.UpdateMode.DataValue))))
                {
                    chkResult = false;
                    msgArgList.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), targetDoc.DocumentId.DataValue));
                }
            }
            return CreateErrorInfo(chkResult, msgArgList);
        }
    }
}
