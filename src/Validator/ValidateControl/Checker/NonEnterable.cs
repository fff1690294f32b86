/*
 * Forbids content: the rule's target path is split on commas, and every XPath that selects at
 * least one node in the XML document fails the check with its own message; an empty target path
 * passes at once.
 */
using System;
using System.Collections.Generic;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 整合性チェック（入力禁止）
    /// </summary>
    public class NonEnterable : AbstractCheckRuleBase
    {
        #region Class parameters

        private static readonly string msgId = "C_MSG020";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NonEnterable()
        { }

        #endregion

        #region Internal parameters

        /// <summary>
        /// XPathの分割文字
        /// </summary>
        public static readonly char separator = CheckDefine.SeparaterComma;

        #endregion

        /// <summary>
        /// チェック実施
        /// </summary>
        /// <returns>ErrorInfoDto　チェック結果情報</returns>
        public override ErrorInfoDto Validate()
        {
            bool IsSuccess = true;
            List<string> errorMsgs = new List<string>();

            //チェックルールでターゲットパスが入力されていない場合、チェック成功として返す
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                return CreateErrorInfo(IsSuccess, errorMsgs);
            }

            //分割して、XPath配列に格納する
            string[] Xpaths = CheckRuleInfoDto.TargetXPath.Split(separator);

            NamespaseManager namespaseManager = new NamespaseManager();

            // The same namespace manager is passed to every SelectNodes call so prefixed XPaths
            // can be evaluated against this document.
            System.Xml.XmlNamespaceManager nMng = namespaseManager.GetNamespaceManager(base.XmlDocument);


            // A path is reported once however many nodes it selects, and the loop continues so all
            // offending paths are listed.
            foreach (string xp in Xpaths)
            {
                //XPptahが存在しているか
                if (base.XmlDocument.SelectNodes(xp, nMng).Count > 0)
                {
                    IsSuccess = false;
                    // C_MSG020 is looked up by name and given the offending path and the rule's
                    // own message.
                    errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(msgId),xp,CheckRuleInfoDto.Message));
                }
            }

            return CreateErrorInfo(IsSuccess, errorMsgs);
        }

    }
}
