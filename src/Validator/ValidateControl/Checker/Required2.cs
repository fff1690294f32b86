/*
 * Checks that each comma-separated target XPath selects at least one node, but only for targets
 * whose precondition holds. The last rule parameter picks one of four precondition modes, and the
 * earlier parameters are read by position. Each mode builds a precondition path by cutting
 * trailing steps off the target path and appending a relative path. It then either tests node
 * presence there or matches node text against a specified value through StringMatch. Targets whose
 * precondition fails are skipped without an error. Each target that is checked and selects nothing
 * adds one formatted message and makes the result invalid.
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
    /// Required
    /// </summary>
    public class Required2 : AbstractCheckRuleBase
    {
        /// <summary>
        /// Resource key of the message format. Its arguments are {0} the failing target XPath and
        /// {1} the rule's Message.
        /// </summary>
        private static readonly string msgId = "C_MSG021";
        private static readonly char separator = ',';
        /// <summary>
        /// These four codes are compared with the last entry of CheckRuleParameterDtoList to choose
        /// the precondition mode.
        /// </summary>
        private const string codeSpecifiedValue = "1";
        private const string codeRequired = "2";
        private const string codeNonEnterable = "3";
        private const string codeSpecifiedRequired = "4";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Required2()
        {
            
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public override ErrorInfoDto Validate()
        {
            // isValid stays true unless some checked target selects nothing. errorMsg gets one
            // entry per such target.
            bool isValid = true;
            List<string> errorMsg = new List<string>();

            // With no target XPath the result is valid and the parameters are never read, so bad
            // parameters raise no exception in that case.
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath)) return CreateErrorInfo(isValid, errorMsg);
            // Parts are not trimmed, so a space after a comma stays part of the next XPath.
            var targetXpathList = CheckRuleInfoDto.TargetXPath.Split(separator);

            // One namespace manager is built from the document and reused for every SelectNodes
            // call below.
            var namespaseManager = new NamespaseManager();
            var namespaceMgr = namespaseManager.GetNamespaceManager(this.XmlDocument);

            // The mode is the same for every target, so these locals are reassigned from the same
            // parameters on each pass of the loop.
            var searchXpath = string.Empty;
            var preXpath = string.Empty;
            var num = 0;
            var specifiedValue = string.Empty;
            var flag = string.Empty;

            foreach (var targetXpath in targetXpathList)
            {
                // Last() throws InvalidOperationException when the parameter list is empty.
                switch (CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter)
                {
                    // 指定値
                    case codeSpecifiedValue:
                        // Fewer than five entries, or any empty entry, is rejected. The mode code
                        // itself counts as the last entry.
                        if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count <= 4 || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
                        {
                            throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                        }

                        specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
                        flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
                        num = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter.ToIntOrThrowException();
                        preXpath = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter;

                        // 事前条件チェック
                        if (!CheckSpecifiedValue(XmlDocument.SelectNodes(GetPreCheckXpath(targetXpath, preXpath, num), namespaceMgr), specifiedValue, flag))
                        {
                            // Inside a switch, continue moves on to the next target XPath, so the
                            // presence check below is skipped for this one.
                            continue;
                        }
                        // A break only leaves the switch, so control reaches the presence check
                        // for this target.
                        break;
                    // 任意
                    case codeRequired:
                        // Empty entries are not rejected in this mode. An empty preXpath makes the
                        // precondition path just the truncated target path.
                        if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count <= 2)
                        {
                            throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                        }

                        num = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.ToIntOrThrowException();
                        preXpath = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;

                        // The target is checked only when the precondition path selects at least
                        // one node.
                        if (XmlDocument.SelectNodes(GetPreCheckXpath(targetXpath, preXpath, num), namespaceMgr).Count <= 0) continue;
                        break;
                    // 入力不可
                    case codeNonEnterable:
                        if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count <= 2 || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
                        {
                            throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                        }

                        num = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.ToIntOrThrowException();
                        preXpath = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;

                        // 事前条件チェック
                        if (XmlDocument.SelectNodes(GetPreCheckXpath(targetXpath, preXpath, num), namespaceMgr).Count > 0)
                        {
                            continue;
                        }
                        break;
                    // 指定値入力不可
                    case codeSpecifiedRequired:
                        if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count <= 5 || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
                        {
                            throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                        }
                        
                        specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
                        flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
                        num = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter.ToIntOrThrowException();
                        preXpath = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter;
                        searchXpath = CheckRuleInfoDto.CheckRuleParameterDtoList[4].Parameter;

                        // 事前条件チェック
                        if (!CheckSpecifiedValue(XmlDocument.SelectNodes(GetPreCheckXpath(targetXpath, preXpath, num), namespaceMgr), specifiedValue, flag)) continue;
                        if (XmlDocument.SelectNodes(GetPreCheckXpath(targetXpath, searchXpath, num), namespaceMgr).Count > 0) continue;
                        break;
                    default:
                        // An unknown mode is only logged, and nothing happens when Logger is null.
                        // The target is skipped and no error is reported.
                        Logger?.Error("事前条件フラグが正しく設定されていません。");
                        continue;
                }

                var checkXpathResult = XmlDocument.SelectNodes(targetXpath, namespaceMgr);
                // Any selected node passes, even an empty element or an empty attribute.
                if (CheckRequired(checkXpathResult)) continue;
                isValid = false;
                errorMsg.Add(string.Format(Resources.ResourceManager.GetString(msgId), targetXpath, CheckRuleInfoDto.Message));
            }
            return CreateErrorInfo(isValid, errorMsg);
        }

        /// <summary>
        /// 事前条件チェック用のパスを取得
        /// </summary>
        /// <param name="targetXpath"></param>
        /// <param name="preXpath"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        private string GetPreCheckXpath(string targetXpath, string preXpath, int num)
        {
            // Example: "/a/b/c" splits into "", "a", "b", "c" (count 4). With num 1, Take(3)
            // rejoins as "/a/b", and preXpath "d" gives "/a/b/d". If num is larger than the count,
            // Take gets a negative number and yields nothing, so the result is "/d".
            var targetXpathList = targetXpath.Split('/').ToList();

            if (string.IsNullOrEmpty(preXpath))
            {
                return string.Join("/", targetXpathList.Take(targetXpathList.Count - num));
            }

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
            // use Value. The first match returns true, and an empty list returns false.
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
        /// 要素があるかのチェック
        /// </summary>
        /// <param name="nodeList"></param>
        /// <returns></returns>
        private bool CheckRequired(XmlNodeList nodeList)
        {
            // 要素があればtrue、なければfalseを返す
            return nodeList.Count > 0;
        }

    }
}
