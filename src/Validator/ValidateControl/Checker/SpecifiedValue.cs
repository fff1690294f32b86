/*
 * Requires every element or attribute that the rule's target XPaths select in XmlDocument to match
 * an expected value, judged by StringMatch.GetPerfectOrPartialMatch with the second parameter as
 * the mode. The expected value is the first parameter itself unless it is one of two predefined
 * labels, which substitute the last unit's eCTD number or SubmissionSerialNum. Each
 * comma-separated XPath is evaluated on its own and reports at most one message, built from the
 * expected value, that XPath and the rule's Message.
 */
using System.Linq;
using System.Xml;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;


namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 特定の値必須チェック
    /// </summary>
    public class SpecifiedValue : AbstractCheckRuleBase
    {
        #region 内部定数
        private static readonly string msgId = "C_MSG024";
        private static readonly char separator = ',';
        /// <summary>
        /// Parameter values that replace the literal expected value with a value taken from the
        /// submission.
        /// </summary>
        private const string preDefinedStrEctdNumber = "eCTD受付番号";
        private const string preDefinedStrSubmissionSerialNum = "提出連続番号";
        #endregion

        public SpecifiedValue()
        {
        }
        /// <summary>
        /// チェック処理
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool validResult = true;
            List<string> msgParameter = new List<string>();
            // Parameters are validated before the empty-XPath shortcut, so bad parameters throw
            // even when there is nothing to check.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                //パラメータが正しくないため、ValidationExceptionを返却
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            //チェック対象XPathがない場合はチェック終了
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                // With no target XPath there is nothing to check, so the rule passes.
                return CreateErrorInfo(validResult, msgParameter);
            }

            //対象のXpathが,区切りで複数指定されている場合
            string[] targetXpathArray = CheckRuleInfoDto.TargetXPath.Split(separator);
            //チェック値
            string specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            //検査方法(完全一致、部分一致）
            string matchType = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;

            string chkValue;
            switch (specifiedValue)
            {
                //「eCTD受付番号」の場合、eCTD受付番号取得
                case preDefinedStrEctdNumber:
                    chkValue = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().ECTDSubmissionInfoDto.ECTDNumber;
                    break;
                //「提出連続番号」の場合、提出連続番号取得
                case preDefinedStrSubmissionSerialNum:
                    // The serial number is compared in its default string form.
                    chkValue = SubmissionSerialNum.ToString();
                    break;
                //上記以外はエンドポイント定義値を設定
                default:
                    chkValue = specifiedValue;
                    break;
            }


            //index.xmlの名前空間を取得
            NamespaseManager namespaceManager = new NamespaseManager();
            // Prefixes used in the XPaths are resolved through this manager, which is built from
            // the same XmlDocument that is queried.
            XmlNamespaceManager index_xml_ns_manager = namespaceManager.GetNamespaceManager(XmlDocument);

            // Splitting on commas means a single XPath cannot itself contain a comma, e.g. inside
            // a function call.
            foreach (string targetXpath in targetXpathArray)
            {
                //特定パスを取得
                XmlNodeList nodeList = XmlDocument.SelectNodes(targetXpath, index_xml_ns_manager);
                //取得したノードに対し判定を実施
                foreach (XmlNode node in nodeList)
                {
                    //ノードの要素値が引数と一致しないかを判定
                    if (node.NodeType == XmlNodeType.Element
                        && StringMatch.GetPerfectOrPartialMatch(node.InnerText, chkValue, matchType) == false)
                    {
                        // Node types other than element and attribute, such as text nodes, fall
                        // through both tests and are ignored; an XPath that selects nothing also
                        // passes.
                        validResult = false;
                        msgParameter.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), chkValue, targetXpath, CheckRuleInfoDto.Message));
                        // Stops at the first mismatching node, so each XPath adds at most one
                        // message.
                        break;
                    }
                    //ノードの属性値が引数と一致しないかを判定
                    else if (node.NodeType == XmlNodeType.Attribute &&
                        StringMatch.GetPerfectOrPartialMatch(node.Value, chkValue, matchType) == false)
                    {
                        validResult = false;
                        msgParameter.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), chkValue, targetXpath, CheckRuleInfoDto.Message));
                        break;
                    }
                }
            }

            return CreateErrorInfo(validResult, msgParameter);
        }

    }
}
