/*
 * Reports each application reference in the latest submission unit whose reason list repeats a
 * reason code. Each offending reference adds one formatted message, and CreateErrorInfo returns
 * all of them in one result.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.Properties;
using System.Linq;
using System.Collections.Generic;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class ARUnique: AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG029";

        public ARUnique()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool validateResult = true;
            var validationMsgList = new List<string>();
            var currentAR = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.ApplicationDto.ApplicationReferenceList;
            foreach (var Ar in currentAR)
            {
                // Reasons with a null code are dropped before grouping. Codes A, B, A flag the
                // reference once, while A, null, null passes. Several repeated codes on one
                // reference still yield a single message.
                if (Ar.ApplicationReferenceReasonList.Where(list => list.ReasonCode.DataValue != null).
                    GroupBy(arReason => arReason.ReasonCode.DataValue).Where(g => g.Count() > 1).ToList().Count > 0)
                {
                    validateResult = false;
                    validationMsgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), Ar.ReferencedApplicationId.DataValue));
                }
            }
            return CreateErrorInfo(validateResult, validationMsgList);
        }
    }
}
