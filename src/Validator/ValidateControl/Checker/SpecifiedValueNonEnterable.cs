/*
 * Flags every element or attribute value, selected by one or more comma-separated XPaths, that
 * matches a configured value, adding one error message per match. The first rule parameter is the
 * value to look for, and two reserved labels replace it with the submission's eCTD number or
 * serial number. The second parameter is the match-mode flag passed to the string matcher. The
 * outcome goes through CreateErrorInfo, and the result stays true only when nothing matched.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 個々の値が指定した値と同じかどうかチェックする
    /// </summary>
    public class SpecifiedValueNonEnterable : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG025";
        private static readonly char separator = ',';
        private const string preDefinedStrEctdNumber = "eCTD受付番号";
        private const string preDefinedStrSecondFolderName = "第二階層フォルダ名";
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpecifiedValueNonEnterable()
        {
        }
        /// <summary>
        /// チェック対象XPathにマッチした全ての値が入力された文字列であるか、
        /// 対象のeCTDの受付番号やフォルダ名と等しいかどうかをチェックし、
        /// エラー情報を作成する。
        /// </summary>
        /// <returns>エラー情報</returns>
        public override ErrorInfoDto Validate()
        {
            bool result = true;
            var messages = new List<string>();
            // パラメータチェック
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) ||
                  CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // At least two parameters are required, and none may be empty. This is checked
                // before any XPath work, so a misconfigured rule throws instead of passing.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // パラメータチェック 
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                // With no target XPath the check passes and produces no messages.
                return CreateErrorInfo(result, messages);
            }

            // For example, "a/b,c/@d" gives two XPaths evaluated separately, and each message
            // names the XPath that hit.
            string[] targetxPaths = CheckRuleInfoDto.TargetXPath.Split(separator);

            string targetValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            // 部分一致か完全一致かのフラグ
            string matchFlag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            // The reserved labels must match exactly; any other parameter text is compared
            // literally.
            switch (targetValue)
            {
                case preDefinedStrEctdNumber:
                    targetValue = EctdNumber;
                    break;
                case preDefinedStrSecondFolderName:
                    // The serial number is compared as its decimal string.
                    targetValue = SubmissionSerialNum.ToString();
                    break;
                default:
                    break;
            }

            Util.NamespaseManager namespaseManager = new Util.NamespaseManager();
            // The resolver lets prefixed XPaths resolve against the document's namespaces.
            XmlNamespaceManager resolver = namespaseManager.GetNamespaceManager(XmlDocument);
            foreach (var target in targetxPaths)
            {
                foreach (XmlNode node in XmlDocument.SelectNodes(target, resolver))
                {
                    // Elements are compared by InnerText, which includes descendant text, and
                    // attributes by Value. Other node types, such as text nodes, are ignored.
                    if (node.NodeType == XmlNodeType.Element &&
                        Util.StringMatch.GetPerfectOrPartialMatch(node.InnerText, targetValue, matchFlag))
                    {
                        // One match makes the whole check fail, and each matching node still adds
                        // its own message.
                        result = false;
                        messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), node.InnerText, target, CheckRuleInfoDto.Message));
                    }
                    else if (node.NodeType == XmlNodeType.Attribute &&
                        Util.StringMatch.GetPerfectOrPartialMatch(node.Value, targetValue, matchFlag))
                    {
                        result = false;
                        messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), node.Value, target, CheckRuleInfoDto.Message));
                    }
                }
            }

            return CreateErrorInfo(result, messages);
        }
    }
}
