/*
 * Checks that each comma-separated target XPath has a node matching a specified value, for targets
 * whose precondition holds. The last rule parameter picks the precondition mode. Mode "1" requires
 * a node at a derived precondition path to match a separate value. Mode "2" requires every node at
 * that path to be non-empty. The precondition path is the target path with num trailing steps
 * removed, plus a relative path. A failed precondition skips the target, and an unknown mode
 * throws ValidationException.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using lanvaRen.Validator.ValidateControl;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// SpecifiedValue
    /// </summary>
    public class SpecifiedValue2 : AbstractCheckRuleBase
    {
        /// <summary>
        /// Format arguments are {0} the specified value, {1} the target XPath and {2} the rule's
        /// Message.
        /// </summary>
        private static readonly string msgId = "C_MSG024";
        private static readonly char separator = ',';
        /// <summary>
        /// Compared with the last parameter to choose the precondition mode.
        /// </summary>
        private const string codeSpecifiedValue = "1";
        private const string codeRequired = "2";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpecifiedValue2()
        {
        }

        /// <summary>
        /// {@inheritDoc}}
        /// </summary>
        public override ErrorInfoDto Validate()
        {
            var isValid = true;
            var errorMsg = new List<string>();

            // A null list also fails here, because ?. yields null and the comparison is then
            // false. This runs before the TargetXPath test, so bad parameters throw even when
            // there is no target. Because every entry must be non-empty, preXpath is never empty
            // below.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 4) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // With no target XPath the result is valid.
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath)) return CreateErrorInfo(isValid, errorMsg);
            var targetXpathList = CheckRuleInfoDto.TargetXPath.Split(separator);

            var namespaseManager = new NamespaseManager();
            var namespaceMgr = namespaseManager.GetNamespaceManager(this.XmlDocument);

            var preSpecifiedValue = string.Empty;
            var preFlag = string.Empty;
            var specifiedValue = string.Empty;
            var flag = string.Empty;
            var num = 0;
            var preXpath = string.Empty;

            foreach (var targetXpath in targetXpathList)
            {
                switch (CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter)
                {
                    // 事前条件指定値
                    case codeSpecifiedValue:
                        // Lists of five or fewer entries are rejected before indexes 0 to 5 are
                        // read.
                        if (CheckRuleInfoDto.CheckRuleParameterDtoList == null || CheckRuleInfoDto.CheckRuleParameterDtoList.Count <= 5)
                        {
                            throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                        }

                        preSpecifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
                        preFlag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
                        specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;
                        flag = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter;
                        num = CheckRuleInfoDto.CheckRuleParameterDtoList[4].Parameter.ToIntOrThrowException();
                        preXpath = CheckRuleInfoDto.CheckRuleParameterDtoList[5].Parameter;

                        // 事前条件チェック
                        if (CheckSpecifiedValue(XmlDocument.SelectNodes(GetPreCheckXpath(targetXpath, preXpath, num), namespaceMgr), preSpecifiedValue, preFlag))
                        {
                            // 指定値チェック
                            if (!CheckSpecifiedValue(XmlDocument.SelectNodes(targetXpath, namespaceMgr), specifiedValue, flag))
                            {
                                isValid = false;
                                errorMsg.Add(string.Format(Resources.ResourceManager.GetString(msgId), specifiedValue, targetXpath, CheckRuleInfoDto.Message));
                            }
                        }
                        break;
                    // 必須
                    case codeRequired:
                        // This mode relies on the check at the top of Validate, which guarantees
                        // at least five non-empty entries.
                        specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
                        flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
                        num = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter.ToIntOrThrowException();
                        preXpath = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter;

                        // 事前条件チェック
                        if (CheckRequired(XmlDocument.SelectNodes(GetPreCheckXpath(targetXpath, preXpath, num), namespaceMgr)))
                        {
                            // 指定値チェック
                            if (!CheckSpecifiedValue(XmlDocument.SelectNodes(targetXpath, namespaceMgr), specifiedValue, flag))
                            {
                                isValid = false;
                                errorMsg.Add(string.Format(Resources.ResourceManager.GetString(msgId), specifiedValue, targetXpath, CheckRuleInfoDto.Message));
                            }
                        }

                        break;
                    default:
                        // Unlike Required2, an unknown mode stops validation with an exception.
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                }
            }

            return CreateErrorInfo(isValid, errorMsg);
        }

        /// <summary>
        /// 事前条件チェック用のパスを取得
        /// </summary>
        /// <param name="targetXpath"></param>
        /// <param name="preXpath"> </param>
        /// <param name="num"></param>
        /// <returns></returns>
        private string GetPreCheckXpath(string targetXpath, string preXpath, int num)
        {
            // Example: "/a/b/c" with num 2 and preXpath "x" keeps "", "a" and gives "/a/x". "/" is
            // always appended here because preXpath is non-empty.
            var targetXpathList = targetXpath.Split('/').ToList();

            return string.Join("/", targetXpathList.Take(targetXpathList.Count - num)) + "/" + preXpath;
        }

        /// <summary>
        /// 指定値のチェック
        /// </summary>
        /// <param name="nodeList"></param>
        /// <param name="value"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        private bool CheckSpecifiedValue(XmlNodeList nodeList, string value, string flag)
        {
            // Only element and attribute nodes are compared. Elements use InnerText and attributes
            // use Value. The first match wins, and an empty list returns false.
            foreach (XmlNode node in nodeList)
            {
                if (node.NodeType == XmlNodeType.Element && StringMatch.GetPerfectOrPartialMatch(node.InnerText, value, flag))
                {
                    return true;
                }
                else if (node.NodeType == XmlNodeType.Attribute && StringMatch.GetPerfectOrPartialMatch(node.Value, value, flag))
                {
                    return true;
                }
            }
            return false;

        }
        
        /// <summary>
        /// 必須チェック
        /// </summary>
        /// <param name="nodeList"></param>
        /// <returns></returns>
        private bool CheckRequired(XmlNodeList nodeList)
        {
            // An empty list returns false. Otherwise any element with empty InnerXml, or any
            // attribute with an empty Value, returns false. Other node types are ignored. Because
            // InnerXml is tested, <x><y/></x> counts as filled even though its InnerText is empty.
            if (nodeList.Count > 0)
            {
                foreach (XmlNode node in nodeList)
                {
                    if (node.NodeType == XmlNodeType.Element && string.IsNullOrEmpty(node.InnerXml))
                    {
                        return false;
                    }
                    else if (node.NodeType == XmlNodeType.Attribute && string.IsNullOrEmpty(node.Value))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

    }
}
