/*
 * Checks that the value of every node selected by each comma-separated XPath in the rule's target
 * matches the regular expression in parameter 0. One message is added per non-matching node,
 * naming the XPath and the value. An empty target passes, and an XPath that selects nothing adds
 * no message.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    using System.Collections.Generic;
    using Model;
    using Properties;

    public class UUIDValidity : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG044";

        // ReSharper disable once InconsistentNaming
        private static readonly char separator = ',';

        public UUIDValidity()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool result = true;

            List<string> generateErrorMessageList = new List<string>();

            // Parameters are checked before the target, so a missing pattern is a configuration
            // error even when there is nothing to check.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                return CreateErrorInfo(result, generateErrorMessageList);
            }

            string[] targetPathList = CheckRuleInfoDto.TargetXPath.Split(separator);
            string pattern = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            XmlNamespaceManager nsmgr = new NamespaseManager().GetNamespaceManager(XmlDocument);
            foreach (string targetPath in targetPathList)
            {
                XmlNodeList nodeList = XmlDocument.SelectNodes(targetPath, nsmgr);

                // Value holds the text only for attribute and text nodes; an element's Value is
                // null, and Regex.IsMatch throws on a null input, so the XPaths need to select
                // attributes or text().
                foreach (XmlNode node in nodeList)
                {
                    // The match is unanchored unless the pattern itself anchors it, so a pattern
                    // without anchors accepts values that merely contain a match.
                    if (!Regex.IsMatch(node.Value, pattern))
                    {
                        result = false;
                        generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), targetPath, node.Value));
                    }
                }
            }

            return CreateErrorInfo(result, generateErrorMessageList);
        }
    }
}
