/*
 * Checks that each comma-separated XPath in the rule's target selects at least one node in the XML
 * document. Queries are resolved through the namespace manager built for that document. An empty
 * target passes, and each XPath with no match adds one message that names it together with the
 * rule's message text.
 */
using System.Xml;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    using System.Collections.Generic;
    using Model;
    using Properties;

    public class Required : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG021";

        public Required()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool result = true;

            List<string> generateErrorMessageList = new List<string>();

            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                return CreateErrorInfo(result, generateErrorMessageList);
            }

            string[] targetPathList = CheckRuleInfoDto.TargetXPath.Split(',');
            XmlNamespaceManager nsmgr = new NamespaseManager().GetNamespaceManager(XmlDocument);
            foreach (string targetPath in targetPathList)
            {
                // Prefixed names in the XPath resolve only when the namespace manager has
                // registered them.
                XmlNodeList xmlNodeList = XmlDocument.SelectNodes(targetPath, nsmgr);
                if (xmlNodeList.Count <= 0)
                {
                    result = false;
                    generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), targetPath, CheckRuleInfoDto.Message));
                }
            }

            return CreateErrorInfo(result, generateErrorMessageList);
        }
    }
}
