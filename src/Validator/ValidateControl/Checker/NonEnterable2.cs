/*
 * Reports each comma-separated target XPath that selects any node at all, under a mode taken from
 * the last rule parameter. In mode "1", GetPreCheckXpath builds a prerequisite path and
 * CheckSpecifiedValue must find the candidate value among its nodes. Mode "2" only needs some
 * prerequisite node to exist (CheckRequired), and any other value checks unconditionally. When the
 * condition fails the XPath is skipped; otherwise a C_MSG020 message is added if the target
 * selects anything.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// NonEnterable2 チェッククラス
    /// </summary>
    public class NonEnterable2 : AbstractCheckRuleBase
    {
        static readonly string msgId = "C_MSG020";

        /// <summary>
        /// Names for the mode values "1" and "2"; the switch below matches these values as
        /// literals.
        /// </summary>
        const string SPECIFIED_VALUE = "1";
        const string REQUIRED = "2";
        static readonly char separator = ',';

        public NonEnterable2() { }

        public override ErrorInfoDto Validate()
        {
            bool result = true;
            List<string> messages = new List<string>();

            // チェック対象なし場合、チェックせず
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                // No target XPath means there is nothing to check, so the rule passes.
                return CreateErrorInfo(result, messages);
            }

            // 対象XPathをカンマ区切りする
            string[] targetXpaths = CheckRuleInfoDto.TargetXPath.Split(separator);

            // 名前空間制御
            var namespaseManager = new NamespaseManager();
            var xmlNamespaceManager = namespaseManager.GetNamespaceManager(XmlDocument);

            // The parameter list is read with Last() and no prior check, so it must be non-null
            // and non-empty, or LINQ throws.
            foreach (string targetXpath in targetXpaths)
            {
                // 判断条件
                switch (CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter)
                {
                    // 1、指定値の場合
                    case "1":
                        // Mode "1" needs at least five parameters: [0] candidate value, [1] match
                        // flag, [2] steps to drop, [3] prerequisite path, with the mode last.
                        if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count <= 4)
                        {
                            throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                        }
                        // 指定条件でない場合、エラーではない
                        var preCheckXpath = GetPreCheckXpath(
                            targetXpath, 
                            CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter,
                            CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter.ToIntOrThrowException());
                        XmlNodeList preNodeList = XmlDocument.SelectNodes(preCheckXpath, xmlNamespaceManager);                        
                        if (!CheckSpecifiedValue(
                                preNodeList,
                                CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter,
                                CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter))
                        {
                            // This continue applies to the foreach, not the switch, so the XPath
                            // is skipped entirely; break only leaves the switch and goes on to the
                            // target check.
                            continue;
                        }
                        break;
                    // 2、必須の場合
                    case "2":
                        // Mode "2" needs at least three parameters: [0] steps to drop and [1]
                        // prerequisite path, with the mode last.
                        if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count <= 2)
                        {
                            throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                        }
                        // チェック対象が必須でない場合、エラーではない
                        var preRequiredXpath = GetPreCheckXpath(
                            targetXpath,
                            CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter,
                            CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.ToIntOrThrowException());
                        XmlNodeList preRequiredNodeList = XmlDocument.SelectNodes(preRequiredXpath, xmlNamespaceManager);
                        if (!CheckRequired(preRequiredNodeList))
                        {
                            // No prerequisite node means the target is not restricted here, so the
                            // XPath is skipped.
                            continue;
                        }
                        break;
                    // 3、常に任意外の場合
                    default:
                        // Any other mode value, including an unrecognised one, goes straight to
                        // the target check with no condition.
                        break;
                }

                // 任意外記述されているかチェック
                XmlNodeList nodeList = XmlDocument.SelectNodes(targetXpath, xmlNamespaceManager);

                // Even one selected node is the error; the message carries the XPath and the
                // rule's own message.
                if (nodeList.Count > 0)
                {
                    result = false;
                    messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), targetXpath, CheckRuleInfoDto.Message));
                }
            }

            return CreateErrorInfo(result, messages);
        }

        /// <summary>
        /// チェック対象のXpathの末尾から指定数の階層を除き、前提指定のXpathを結合する
        /// </summary>
        /// <param name="targetXpath">チェック対象のXpath</param>
        /// <param name="preXpath">前提指定のXpath</param>
        /// <param name="num">除く階層数</param>
        /// <returns>前提チェック用のXpath</returns>
        private string GetPreCheckXpath(string targetXpath, string preXpath, int num)
        {
            // The path is split on '/', the last num segments are dropped and preXpath is
            // appended: "/a/b/c" with num 2 keeps "" and "a", giving "/a/" plus preXpath. A num at
            // or above the segment count leaves "/" plus preXpath.
            List<string> pathList = targetXpath.Split('/').ToList();
            string preCheckXpath = $"{String.Join("/", pathList.Take(pathList.Count() - num))}/{preXpath}";
            return preCheckXpath;
        }

        /// <summary>
        /// 指定した値（候補値）が存在するかどうか
        /// </summary>
        /// <param name="nodeList">ノードリスト</param>
        /// <param name="value">条件、候補値</param>
        /// <param name="flag">フラグ、F：部分一致（前方部分）、B：部分一致（後方部分）</param>
        /// <returns>有：True, 無：False</returns>
        private bool CheckSpecifiedValue(XmlNodeList nodeList, string value, string flag)
        {
            foreach(XmlNode node in nodeList)
            {
                // Element nodes are compared by InnerText and attributes by Value; the first match
                // ends the scan with true, and an empty list gives false.
                if (node.NodeType == XmlNodeType.Element && StringMatch.GetPerfectOrPartialMatch(node.InnerText, value, flag))
                {
                    return true;
                }
                if (node.NodeType == XmlNodeType.Attribute && StringMatch.GetPerfectOrPartialMatch(node.Value, value, flag))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// xpath指定したのノードが存在するかどうか
        /// </summary>
        /// <param name="nodeList">xpath指定したのノードリスト</param>
        /// <returns>有：True, 無：False</returns>
        private bool CheckRequired(XmlNodeList nodeList)
        {
            // Any selected node, of whatever type, counts as present.
            return (nodeList.Count > 0);
        }
    }
}
