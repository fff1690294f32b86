/*
 * Checks that the text at each configured XPath in XmlDocument matches the regular expression
 * given as the first rule parameter. The comma-separated TargetXPath is split and each XPath is
 * resolved with the namespace manager built from the same document. Element nodes are tested by
 * their InnerText and attribute nodes by their Value, and other node types are ignored. Each XPath
 * reports at most one mismatch, and the collected messages go to CreateErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// [MSG048]電子署名タグ以外の文字列の文字種の妥当性チェック
    /// </summary>
    public class CharacterTypeAlphaNumeric : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG048";

        /// <summary>ターゲットXPath列の区切り文字</summary>
        /// <remarks>ハードコード</remarks>
        private static readonly char separator = ',';

        /// <summary>
        /// CharacterTypeAlphaNumericクラスの新しいインスタンスを初期化します。
        /// </summary>
        public CharacterTypeAlphaNumeric()
        {
        }

        /// <summary>
        /// <para>検証対象に対し、チェックロジックを実行します。</para>
        /// <para>チェック結果、エラー情報等を</para>
        /// <para>ErrorInfoFormationDtoにセットし返却する</para>
        /// </summary>
        public override ErrorInfoDto Validate()
        {
            bool rtn = true;
            List<string> messages = new List<string>();

            // The parameter list must exist, hold at least one entry, and have no null or empty
            // Parameter, or a ParameterError is thrown; only the first entry is used, as the
            // pattern.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0)
                || Array.Exists(CheckRuleInfoDto.CheckRuleParameterDtoList.ToArray(),
                                row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                                              "パラメータが正しく設定されていません。");
            }

            // With no target XPath there is nothing to select, so the check passes with an empty
            // message list.
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                return CreateErrorInfo(rtn, messages);
            }

            // XPaths are split on every comma, so an XPath that itself contains a comma would be
            // cut into broken pieces.
            string[] targetXPaths = CheckRuleInfoDto.TargetXPath.Split(separator);

            string regex = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            NamespaseManager namespaseManager = new NamespaseManager();
            XmlNamespaceManager nameSpace = namespaseManager.GetNamespaceManager(XmlDocument);

            foreach (string xpath in targetXPaths)
            {
                XmlNodeList targetNodeList = XmlDocument.SelectNodes(xpath, nameSpace);
                if (targetNodeList.Count > 0)
                {
                    foreach (XmlNode targetNode in targetNodeList)
                    {
                        // Regex.IsMatch succeeds on a match anywhere in the text unless the
                        // pattern is anchored with ^ and $.
                        if (targetNode.NodeType == XmlNodeType.Element
                            && !Regex.IsMatch(targetNode.InnerText, regex))
                        {
                            rtn = false;
                            messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                                                       xpath, targetNode.InnerText));
                            // The break ends the scan of this XPath's nodes after the first
                            // mismatch, so one message per XPath at most; the next XPath is still
                            // checked.
                            break;
                        }

                        if (targetNode.NodeType == XmlNodeType.Attribute
                            && !Regex.IsMatch(targetNode.Value, regex))
                        {
                            rtn = false;
                            messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                                                       xpath, targetNode.Value));
                            break;
                        }

                    }
                }
            }

            return CreateErrorInfo(rtn, messages);
        }
    }
}
