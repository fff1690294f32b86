/*
 * Checks that the string value of every node selected by the comma-separated TargetXPath has a
 * length within an inclusive range. The first rule parameter gives the minimum and the second the
 * maximum. Nodes are selected through the namespace manager built for XmlDocument. Every
 * out-of-range node adds its own message, carrying the XPath, the actual length, and both bounds.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// [C_MSG045]データ長のチェック
    /// </summary>
    public class DataLength : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG045";

        /// <summary>ターゲットXPath列の区切り文字</summary>
        /// <remarks>ハードコード</remarks>
        private static readonly char separator = ',';

        /// <summary>
        /// DataLengthクラスの新しいインスタンスを初期化します。
        /// </summary>
        public DataLength()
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

            // At least two parameters are needed (min, then max), and none may be null or empty,
            // or a ParameterError is thrown.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1)
                || Array.Exists(CheckRuleInfoDto.CheckRuleParameterDtoList.ToArray(),
                                row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                                              "パラメータが正しく設定されていません。");
            }

            // An empty TargetXPath means nothing to measure, so the check passes.
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                return CreateErrorInfo(rtn, messages);
            }

            string[] targetXPaths = CheckRuleInfoDto.TargetXPath.Split(separator);

            int min = StringParse.ToIntOrThrowException(CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter);
            int max = StringParse.ToIntOrThrowException(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter);
            NamespaseManager namespaseManager = new NamespaseManager();
            XmlNamespaceManager nameSpace = namespaseManager.GetNamespaceManager(XmlDocument);

            foreach (string xpath in targetXPaths)
            {
                XmlNodeList targetNodeList = XmlDocument.SelectNodes(xpath, nameSpace);
                foreach (XmlNode targetNode in targetNodeList)
                {
                    // XmlNode.Value is null for element nodes, so elements are skipped, while
                    // attributes and text nodes are measured.
                    if (targetNode.Value != null)
                    {
                        // Both bounds are inclusive: with min 1 and max 10, a length of 0 or 11
                        // fails, and lengths 1 and 10 pass.
                        if (min > targetNode.Value.Length || targetNode.Value.Length > max)
                        {
                            rtn = false;
                            messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId),
                                                       xpath, targetNode.Value.Length, min, max));
                        }
                    }
                }
            }

            return CreateErrorInfo(rtn, messages);
        }
    }
}
