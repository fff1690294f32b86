/*
 * Checks that each of five fixed header elements under PORP_IN000001UV exists and is written as an
 * empty, attribute-free, self-closing element. Each XPath that fails adds one message naming it.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using System.Collections.Generic;
using System.Xml;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class MessageHeaderElement : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG046";
        private const string closingTag = "/>";
        /// <summary>
        /// The "ns" prefix is resolved through the namespace manager built in Validate.
        /// </summary>
        private static readonly string[] targetXpath = new string[]
        {
            "ns:PORP_IN000001UV/ns:id",
            "ns:PORP_IN000001UV/ns:creationTime",
            "ns:PORP_IN000001UV/ns:processingCode",
            "ns:PORP_IN000001UV/ns:processingModeCode",
            "ns:PORP_IN000001UV/ns:acceptAckCode"
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MessageHeaderElement()
        {
        }

        /// <summary>
        /// メッセージヘッダ要素チェックルールを実行する<br />
        /// </summary>
        /// <returns>エラー情報格納クラス</returns>
        public override ErrorInfoDto Validate()
        {
            var result = true;
            var msgParameters = new List<string>();

            var ns = new NamespaseManager().GetNamespaceManager(XmlDocument);

            foreach (var xpath in targetXpath)
            {
                var target = XmlDocument.SelectSingleNode(xpath, ns);
                // For example, <id/> passes, <id root="x"/> fails on its attributes, and <id></id>
                // fails because its OuterXml does not end with "/>".
                if (target == null || !string.IsNullOrEmpty(target.InnerText) || target.ChildNodes.Count > 0 || target.Attributes.Count > 0 || !target.OuterXml.EndsWith(closingTag))
                {
                    result = false;
                    msgParameters.Add(string.Format(Resources.ResourceManager.GetString(msgId), xpath));
                }
            }

            return CreateErrorInfo(result, msgParameters);
        }
    }
}
