/*
 * Checks how many nodes each comma-separated target XPath selects against an operator and an
 * expected count, but only where a prerequisite holds. For each XPath, GetPreCheckXpath cuts
 * trailing steps off the target and appends the prerequisite path. CheckSpecifiedValue then looks
 * for the candidate value among the nodes that path selects. Only on a hit does CheckMultiplicity
 * compare the target's node count, adding a C_MSG026 message when the comparison fails.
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
    /// Multiplicity2 チェッククラス
    /// </summary>
    public class Multiplicity2 : AbstractCheckRuleBase
    {
        static readonly string msgId = "C_MSG026";

        public Multiplicity2() { }

        public override ErrorInfoDto Validate()
        {
            bool result = true;
            List<string> messages = new List<string>();

            // パラメータ数＜＝6、または未設定のパラメータがある場合、エラー
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 6)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // Needs at least seven non-empty parameters; a null list also throws, because null
                // > 6 is false.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // No target XPath means nothing to count, so the rule passes.
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath)) return CreateErrorInfo(result, messages);

            // 対象XPathをカンマ区切りする
            string[] targetXpaths = CheckRuleInfoDto.TargetXPath.Split(',');

            // 候補値
            string predicateValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            // フラグ
            string flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            // 演算子
            string enzanshi = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;
            // 「多重度」
            int multiplicity = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter.ToIntOrThrowException();
            // 条件適用数
            int applicableNo = CheckRuleInfoDto.CheckRuleParameterDtoList[4].Parameter.ToIntOrThrowException();
            // 前提指定
            string rule = CheckRuleInfoDto.CheckRuleParameterDtoList[5].Parameter;
            // 項番・D列
            string no = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            // 名前空間制御
            var namespaseManager = new NamespaseManager();
            var xmlNamespaceManager = namespaseManager.GetNamespaceManager(XmlDocument);

            foreach (string targetXpath in targetXpaths)
            {
                // 指定条件でない場合、エラーではない
                var preCheckXpath = GetPreCheckXpath(targetXpath, rule, applicableNo);
                // The prerequisite path is derived from each target, so it is rebuilt per XPath;
                // applicableNo, the fifth parameter, is the number of trailing steps dropped.
                XmlNodeList preNodeList = XmlDocument.SelectNodes(preCheckXpath, xmlNamespaceManager);
                if (!CheckSpecifiedValue(preNodeList, predicateValue, flag))
                {
                    // When no node holds the candidate value the condition does not apply, so this
                    // XPath is neither counted nor reported.
                    continue;
                }

                // 「多重度」の確認
                XmlNodeList nodeList = XmlDocument.SelectNodes(targetXpath, xmlNamespaceManager);
                // Zero matching nodes gives a count of 0, which still goes through the comparison,
                // so a rule of "=" 1 or "≧" 1 reports the missing node.
                int count = nodeList.Count;

                if (!CheckMultiplicity(count, multiplicity, enzanshi))
                {
                    result = false;
                    // Format arguments in order: node count, operator, expected multiplicity,
                    // XPath and the rule's own message.
                    messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), count, enzanshi, multiplicity, targetXpath, CheckRuleInfoDto.Message));
                }
            }

            return CreateErrorInfo(result, messages);
        }

        /// <summary>
        /// 件数が演算子と多重度の条件を満たすかどうか
        /// </summary>
        /// <param name="count">件数</param>
        /// <param name="multiplicity">多重度</param>
        /// <param name="enzanshi">演算子</param>
        /// <returns>満たす：True, 満たさない：False</returns>
        private bool CheckMultiplicity(int count, int multiplicity, string enzanshi)
        {
            var result = true;

            // Only five symbols are accepted, and the inclusive ones are the single characters ≦
            // and ≧, not "<=" or ">="; e.g. count 3 with "≦" and 2 fails because 3 > 2.
            switch (enzanshi)
            {
                case "=":
                    if (count != multiplicity) result = false;
                    break;
                case "<":
                    if (count >= multiplicity) result = false;
                    break;
                case "≦":
                    if (count > multiplicity) result = false;
                    break;
                case "≧":
                    if (count < multiplicity) result = false;
                    break;
                case ">":
                    if (count <= multiplicity) result = false;
                    break;
                default:
                    // An unknown operator throws, but only after a prerequisite has matched,
                    // because this method is not reached otherwise.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            return result;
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
            // Splitting "/a/b/c" on '/' gives "", "a", "b", "c"; with num 1 the first three rejoin
            // as "/a/b", giving "/a/b/" followed by preXpath. A num of 0 keeps the whole path, and
            // a num at or above the segment count leaves only "/" plus preXpath.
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
            foreach (XmlNode node in nodeList)
            {
                // Elements are matched on InnerText and attributes on Value, and any other node
                // type never matches; the first match returns true.
                if (node.NodeType == XmlNodeType.Element && StringMatch.GetPerfectOrPartialMatch(node.InnerText, value, flag))
                {
                    return true;
                }
                if (node.NodeType == XmlNodeType.Attribute && StringMatch.GetPerfectOrPartialMatch(node.Value, value, flag))
                {
                    return true;
                }
            }
            // An empty node list returns false, which makes the caller skip the XPath.
            return false;
        }
    }
}
