/*
 * Tests priority-number values selected by the comma-separated XPaths in the rule's target path
 * against an inclusive range taken from the first two parameters. The last parameter chooses the
 * mode: "0" reports values that are not integers or lie outside the range, and "1" reports plain
 * digit strings inside it. Every failing node adds a C_MSG043 message with a contextOfUse id, the
 * value and both bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// Priority Number整合性チェック
    /// </summary>
    public class PriorityNumberValidity : AbstractCheckRuleBase
    {
        #region Class parameters

        private static readonly string msgId = "C_MSG043";

        /// <summary>
        /// contextOfUse要素のid/@rootのXPath
        /// </summary>
        private static readonly string CoUIdXpath = "ns:contextOfUse/ns:id/@root";

        #endregion

        #region Class Member Field

        /// <summary>
        /// Flag values compared with the last rule parameter inside the per-node switch.
        /// </summary>
        private const string outOfRange = "0";
        private const string withInRange = "1";

        #endregion

        #region Char define
        /// <summary>
        /// XPathの分割文字
        /// </summary>
        private static readonly char separator = CheckDefine.SeparaterComma;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PriorityNumberValidity()
        { }

        #endregion

        /// <summary>
        /// チェック実施
        /// </summary>
        /// <returns>ErrorInfoDto　チェック結果情報</returns>
        public override ErrorInfoDto Validate()
        {
            bool isSuccess = true;
            List<string> errorMsgs = new List<string>();

            //CheckRuleをテーブルに持つので、取得時に持ってきて動的パラメータを設定できるように変更
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // Three non-empty parameters are required, and this is tested before the target
                // path, so a rule with no target path but bad parameters still raises an error.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            //チェックルールでターゲットパスが入力されていない場合、チェック成功として返す
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                return CreateErrorInfo(isSuccess, errorMsgs);
            }
            //分割して、XPath配列に格納する
            string[] Xpaths = CheckRuleInfoDto.TargetXPath.Split(separator);          

            // If start is greater than end, no value lies in the range, so mode "0" reports every
            // node and mode "1" none.
            int startNo   = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.ToIntOrThrowException();
            int endNo     = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter.ToIntOrThrowException();
            //範囲内外フラグ
            string range   = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            NamespaseManager namespaseManager = new NamespaseManager();

            System.Xml.XmlNamespaceManager nMng = namespaseManager.GetNamespaceManager(base.XmlDocument);

            foreach (string xp in Xpaths)
            {
                foreach (XmlNode xmlnode in XmlDocument.SelectNodes(xp, nMng))
                {
                    // The flag is checked only per node, so an unknown flag raises the parameter
                    // error only when some path selects a node; otherwise the check passes.
                    switch (range)
                    {
                        // 範囲外チェックの場合
                        case outOfRange:
                            // Priority Numberが範囲外の場合はエラー
                            if (!int.TryParse(xmlnode.Value, out int priorityNumberout) || startNo > priorityNumberout || priorityNumberout > endNo)
                            {
                                // int.TryParse failures count as out of range. With bounds 1000
                                // and 9999, values 500 and abc are reported while 1500 is not; an
                                // element node's Value is null, so it is reported too.
                                isSuccess = false;
                                // Priority Numberの親要素であるcontextOfUse要素から、id/@rootを取得する
                                string coUIdValueout = GetCoUIdFromPriorityNumber(xp, nMng);
                                // Six format arguments: CoU id, raw value, both bounds and two
                                // fixed text fragments specific to this mode.
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(msgId), coUIdValueout, xmlnode.Value, startNo, endNo, "は、", "範囲外です"));
                            }
                            break;
                        // 範囲内チェックの場合
                        case withInRange:
                            // 値が整数で、かつ、Priority Numberが範囲内に設定されている場合はエラー
                            if (IsUnsignedIntegers(xmlnode.Value) && int.TryParse(xmlnode.Value, out int priorityNumberin) && startNo <= priorityNumberin && priorityNumberin <= endNo)
                            {
                                // The digit-only test excludes signs and spaces that int.TryParse
                                // would accept. With bounds 1 and 999, 5 is reported but +5, -5
                                // and 1000 are not.
                                isSuccess = false;
                                // Priority Numberの親要素であるcontextOfUse要素から、id/@rootを取得する
                                string coUIdValuein = GetCoUIdFromPriorityNumber(xp, nMng);
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(msgId), coUIdValuein, xmlnode.Value, startNo, endNo, "に", "値が設定されています（Priority Numberは並べ替える/挿入することを考慮し「1000」から開始して1000ずつ増加させることが推奨されます）"));
                            }
                            break;
                        default:
                            throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }
                }
            }
            return CreateErrorInfo(isSuccess, errorMsgs);
        }

        /// <summary>
        /// True only for a non-empty string of ASCII digits 0 to 9; a new Regex is built on every
        /// call.
        /// </summary>
        public bool IsUnsignedIntegers(string target)
        {
            return new Regex(@"^[0-9]+$").IsMatch(target);
        }

        /// <summary>
        /// Priority Numberの親要素であるcontextOfUse要素からid/@rootを取得する
        /// </summary>
        /// <param name="targetXpath">Priority NumberのXPath</param>
        /// <param name="nMng">XPath用の名前解決</param>
        /// <returns>情報取得に成功した場合はcontextOfUse要素から、データ取得に失敗した場合は空文字列</returns>
        private string GetCoUIdFromPriorityNumber(string targetXpath, XmlNamespaceManager nMng)
        {
            // Any exception, including a null from SelectSingleNode or an invalid derived XPath,
            // yields an empty id so reporting never fails.
            try
            {
                // targetXpath(例:ns:contextOfUse/rcpPriorityNumber) → targetXpathList[0](ns:contextOfUse) + targetXpathList[1](rcpPriorityNumber)
                List<string> targetXpathList = targetXpath.Split('/').ToList();
                // 末尾2階層を除いたパスに、contextOfUseのid/@rootのXPathを連結
                string CoUIdFullPath = string.Join("/", targetXpathList.Take(targetXpathList.Count - 2)) + "/" + CoUIdXpath;
                // The last two segments are dropped and the contextOfUse id path is appended, so
                // a/b/c/d gives a/b/ns:contextOfUse/ns:id/@root. The id is read from the first
                // node this path selects in the whole document, not from the reported node.
                return XmlDocument.SelectSingleNode(CoUIdFullPath, nMng).Value;
            }
            catch
            {
                // データ取得に失敗した場合は空文字を返す
                return string.Empty;
            }
        }
    }
}
