/*
 * Counts the nodes that each comma-separated target XPath selects in the rule's XML document and
 * compares every count with a threshold, using the operator from parameter 1 and the integer from
 * parameter 2. Parameters are validated first, and an empty target XPath returns success without
 * evaluating anything. Each failing XPath sets the overall result to failure and adds one message
 * carrying the count, operator, threshold and XPath. CreateErrorInfo turns the flag and the
 * messages into the returned error info.
 */
using lanvaRen.Validator.ValidateControl;
using lanvaRen.Validator.ValidateControl.Checker;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
	/// クラス名:AppearanceFrequency
	/// クラス概要:ターゲット要素登場数上限確認
	///            入力要素(XPath)で取得される要素の個数[P1:判定([=][＜][≦][≧][＞])][P2:数値[0-9]]であることを確認する。
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class AppearanceFrequency : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG027";

        /// <summary>
        /// メッソド名:Validate
        /// メッソド概要:エラー情報DTO作成前の前処理
        /// 作成者:
        /// 作成日:2020/11/25
        /// <remarks>
        /// 更新日:
        /// 更新者:
        /// 更新内容:
        /// </remarks>
        /// <returns>エラー情報</returns>
        public override ErrorInfoDto Validate()
        {
            bool isSuccess = true;
            var messages = new List<string>();


            #region パラメータチェック
            //####################################################
            // パラメータチェック
            //####################################################
            //パラメータ判定：[R]
            if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1)
            || this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // Both parameters must be present and non-empty; a null list also fails the Count
                // test and throws.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            #endregion

            //####################################################
            // ターゲット要素チェック
            //####################################################
            //ターゲット要素(XPath)が存在しない
            if (string.IsNullOrEmpty(this.CheckRuleInfoDto.TargetXPath))
            {
                //正常を返却する
                return this.CreateErrorInfo(isSuccess, messages);
            }

            // Only the exact strings "=", "<", "≦", "≧" and ">" are accepted by the switch below.
            // Any other value throws from the default branch on the first XPath, and that branch
            // is always reached because Split returns at least one element.
            string checkType = this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;   // P1:判定[=][＜][≦][≧][＞]
            int checkCount = Util.StringParse.ToIntOrThrowException(this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter);   //P2:数値[0-9]
            // A value such as "//ns:a,//ns:b" becomes two XPaths, each counted and reported
            // separately.
            string[] targetXpaths = this.CheckRuleInfoDto.TargetXPath.Split(',');
            //名前空間
            NamespaseManager nm = new NamespaseManager();

            // The manager binds "ns" to the HL7 v3 namespace and "xsi" to XML Schema instance, so
            // target XPaths must use those prefixes to match namespaced elements.
            XmlNamespaceManager nsMgr = nm.GetNamespaceManager(this.XmlDocument);
            foreach (var XPath in targetXpaths)
            {
                //####################################################
                // XPathのノード個数のチェック
                //####################################################
                XmlNodeList nodes = this.XmlDocument.SelectNodes(XPath, nsMgr);
                // Each XPath is judged on its own count.
                bool pathSuccess = true;
                switch (checkType)
                {
                    case "=":
                        if (nodes.Count != checkCount)
                        {
                            pathSuccess = false;
                        }
                        break;

                    case "<":
                        // Strict comparison: with checkCount 2, two nodes fail "<" and one node
                        // passes.
                        if (nodes.Count >= checkCount)
                        {
                            pathSuccess = false;
                        }
                        break;

                    case "≦":
                        // Inclusive comparison: with checkCount 3, three nodes pass "≦" and four
                        // fail.
                        if (nodes.Count > checkCount)
                        {
                            pathSuccess = false;
                        }
                        break;

                    case "≧":
                        if (nodes.Count < checkCount)
                        {
                            pathSuccess = false;
                        }
                        break;

                    case ">":
                        if (nodes.Count <= checkCount)
                        {
                            pathSuccess = false;
                        }
                        break;

                    default:
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                }
                // The rule's result stays false once any XPath fails.
                if (!pathSuccess)
                {
                    // Message arguments are passed in the order node count, operator, threshold,
                    // XPath to fill the resource text for C_MSG027.
                    isSuccess = false;
                    //メッセージ取得
                    messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), nodes.Count, checkType, checkCount, XPath));
                }
            }

            return this.CreateErrorInfo(isSuccess, messages);

        }
    }
}
