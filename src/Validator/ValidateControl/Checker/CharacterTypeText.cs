/*
 * Checks that the text of each element or attribute selected by the rule's comma-separated XPaths
 * uses only allowed characters, and adds a C_MSG049 message for the first bad node of each XPath.
 * Validate reads two parameters: extra half-width characters and a set of full-width characters.
 * It escapes the first for use inside a regex character class, then passes both, with each node's
 * text, to the string overload of IsUntilJISKanjiLevel2. That overload walks the text one UTF-16
 * unit at a time: units matched by IsASCII pass, and half-width katakana fail. Every other unit is
 * encoded as ISO-2022-JP so that the byte overload can test its JIS code against a fixed table,
 * with the full-width set as a fallback.
 */
using lanvaRen.Validator.ValidateControl.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// CharacterTypeText チェッククラス
    /// </summary>
    public class CharacterTypeText : AbstractCheckRuleBase
    {
        /// <summary>
        /// Resource key of the message format; it is filled with the XPath and the rejected text.
        /// </summary>
        static readonly string msgId = "C_MSG049";

        static readonly char separator = ',';

        public CharacterTypeText() { }

        public override ErrorInfoDto Validate()
        {
            bool result = true;
            List<string> messages = new List<string>();
            var invalidMessages = new List<string>();

            // パラメータ数＜＝1、または未設定のパラメータがある場合、エラー
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // A null list also lands here, because null > 1 is false; the rule throws unless
                // there are at least two parameters and none is null or empty.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                // An empty target means there is nothing to check, so the rule passes with no
                // messages.
                return CreateErrorInfo(result, messages);
            }

            // 対象XPathをカンマ区切りする
            var targetXpaths = CheckRuleInfoDto.TargetXPath.Split(separator);

            // Regex.Escape leaves '-' and ']' as they are, but inside the [...] class built by
            // IsASCII a '-' would form a range and a ']' would end the class; e.g. the parameter
            // "_-]" ends up as "_\-\]".
            string halfWidthCharaEscaped = Regex.Escape(CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter); //半角文字
            if (halfWidthCharaEscaped.Contains("-"))
            {
                halfWidthCharaEscaped = halfWidthCharaEscaped.Replace("-", @"\-");//半角文字
            }
            if (halfWidthCharaEscaped.Contains("]"))
            {
                halfWidthCharaEscaped = halfWidthCharaEscaped.Replace("]", @"\]");//半角文字
            }
            // Used as the body of a character class with no escaping, so any regex class syntax in
            // it takes effect as written.
            string fullWidthChara = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;//全角文字

            var useNameSpaceManager = new Util.NamespaseManager();
            // One namespace manager serves every XPath selection below.
            var useXMLNamespaceManager = useNameSpaceManager.GetNamespaceManager(XmlDocument);

            // Each XPath is evaluated on its own, so a node selected by two XPaths can be reported
            // twice.
            foreach (string targetXpath in targetXpaths)
            {
                XmlNodeList nodeList = XmlDocument.SelectNodes(targetXpath, useXMLNamespaceManager);
                if (nodeList.Count > 0)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        // Only element and attribute nodes are checked: elements by InnerText, so
                        // descendant text counts, and attributes by Value; other node types such
                        // as text nodes are skipped.
                        if ((node.NodeType == XmlNodeType.Element) && (!IsUntilJISKanjiLevel2(node.InnerText, halfWidthCharaEscaped, fullWidthChara)))
                        {
                            result = false;
                            invalidMessages.Add(
                                string.Format(
                                    Properties.Resources.ResourceManager
                                    .GetString(msgId), targetXpath, node.InnerText));
                            // Stops at the first bad node, so each XPath adds at most one message.
                            break;
                        }
                        if ((node.NodeType == XmlNodeType.Attribute) && (!IsUntilJISKanjiLevel2(node.Value, halfWidthCharaEscaped, fullWidthChara)))
                        {
                            result = false;
                            invalidMessages.Add(
                                string.Format(
                                    Properties.Resources.ResourceManager
                                    .GetString(msgId), targetXpath, node.Value));
                            break;
                        }
                    }
                }
            }
            // result turns false once any XPath fails, and invalidMessages then holds one entry
            // per failing XPath.
            return CreateErrorInfo(result, invalidMessages);
        }

        /// <summary>
        /// チェック対象が指定した半角文字のみで構成されているか否かを判定する
        /// </summary>
        /// <param name="target">チェック対象</param>
        /// <returns>結果</returns>
        private static bool IsASCII(string target, string halfWidthChara)
        {
            // The class joins the configured characters, letters, digits, the range from U+0000
            // through space, and DEL; other ASCII punctuation such as '!' passes only if it is in
            // the configured set. The regex is built anew for every character checked.
            Regex regex = new Regex("^[" + halfWidthChara + "A-Za-z0-9\u0000- \u007F]+$");
            return regex.IsMatch(target);
        }

        /// <summary>
        /// チェック対象が半角カタカナ記号のみで構成されているか否かを判定する
        /// </summary>
        /// <param name="target">チェック対象</param>
        /// <returns>結果</returns>
        private static bool IsHalfKatakanaPunctuation(string target)
        {
            // ｡ to ﾟ is U+FF61 to U+FF9F, the whole half-width katakana block including its
            // letters, not only punctuation.
            Regex regex = new Regex("^[｡-ﾟ]+$");
            return regex.IsMatch(target);
        }

        /// <summary>
        /// チェック対象が指定した全角文字と JIS 第2水準対象文字のみで構成されているか否かを判定する
        /// </summary>
        /// <param name="target">チェック対象</param>
        /// <returns>結果</returns>
        private static bool IsUntilJISKanjiLevel2(string target, string halfWidthChara, string fullWidthChara)
        {
            // On .NET Core and later, Encoding.GetEncoding returns iso-2022-jp only after the
            // code-pages provider is registered.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            Encoding enc = Encoding.GetEncoding("iso-2022-jp");

            int targetLength = target.Length;
            for (int i = 0; i < targetLength; i++)
            {
                // Each UTF-16 unit is tested alone, so a surrogate pair is seen as two halves; an
                // empty target skips the loop and returns true.
                string strChara = target.Substring(i, 1);
                if (!IsASCII(strChara, halfWidthChara))
                {
                    if (IsHalfKatakanaPunctuation(strChara))
                    {
                        // Half-width katakana are rejected outright, even if the full-width set
                        // would match them.
                        return false;
                    }
                    byte[] byteChara = enc.GetBytes(strChara);
                    if (byteChara.Length == 1)
                    {
                        // A unit that passed neither test above yet comes back as one byte did not
                        // encode as a two-byte JIS code, so it is rejected.
                        return false;
                    }
                    // Characters outside the table get a second chance: they pass only if the
                    // full-width parameter's class matches them.
                    if (!IsUntilJISKanjiLevel2(byteChara))
                    {
                        //JIS第二水準外の場合は全角文字であるかどうかのチェック
                        Regex regex = new Regex("^[" + fullWidthChara + "]+$");
                        if (!regex.IsMatch(strChara))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 指定した文字が JIS 第2水準対象文字であるか否かを判定する
        /// </summary>
        /// <param name="targetBytes">文字</param>
        /// <returns>結果</returns>
        private static bool IsUntilJISKanjiLevel2(byte[] targetBytes)
        {
            // One two-byte character in ISO-2022-JP comes out as 8 bytes: a 3-byte escape into
            // two-byte mode, the two code bytes at indexes 3 and 4, and a 3-byte escape back; any
            // other length is rejected.
            if (targetBytes.Length != 8)
            {
                return false;
            }
            // JIS code bytes start at 0x21, so subtracting 0x20 gives 1-based numbers; e.g. the
            // bytes 0x30 0x21 give plane 16 and row 1.
            int plane = targetBytes[3] - 0x20;
            int row = targetBytes[4] - 0x20;

            // Each case accepts only its listed row ranges for that plane; everything else breaks
            // out to the final return false.
            switch (plane)
            {
                case 1:
                    if ((1 <= row) && (row <= 94))
                    {
                        return true;
                    }
                    break;
                case 2:
                    if ((1 <= row) && (row <= 14))
                    {
                        return true;
                    }
                    if ((26 <= row) && (row <= 33))
                    {
                        return true;
                    }
                    if ((42 <= row) && (row <= 48))
                    {
                        return true;
                    }
                    if ((60 <= row) && (row <= 74))
                    {
                        return true;
                    }
                    if ((82 <= row) && (row <= 89))
                    {
                        return true;
                    }
                    if (row == 94)
                    {
                        return true;
                    }
                    break;
                case 3:
                    if ((16 <= row) && (row <= 25))
                    {
                        return true;
                    }
                    if ((33 <= row) && (row <= 58))
                    {
                        return true;
                    }
                    if ((65 <= row) && (row <= 90))
                    {
                        return true;
                    }
                    break;
                case 4:
                    if ((1 <= row) && (row <= 83))
                    {
                        return true;
                    }
                    break;
                case 5:
                    if ((1 <= row) && (row <= 86))
                    {
                        return true;
                    }
                    break;
                case 6:
                    if ((1 <= row) && (row <= 24))
                    {
                        return true;
                    }
                    if ((33 <= row) && (row <= 56))
                    {
                        return true;
                    }
                    break;
                case 7:
                    if ((1 <= row) && (row <= 33))
                    {
                        return true;
                    }
                    if ((49 <= row) && (row <= 81))
                    {
                        return true;
                    }
                    break;
                case 8:
                    if ((1 <= row) && (row <= 32))
                    {
                        return true;
                    }
                    break;
                default:
                    // Planes 16 to 46 and 48 to 83 accept rows 1 to 94, plane 47 stops at row 51,
                    // and plane 84 accepts rows 1 to 6; the example above, plane 16 row 1, returns
                    // true here.
                    if ((16 <= plane) && (plane <= 46))
                    {
                        if ((1 <= row) && (row <= 94))
                        {
                            return true;
                        }
                    }
                    else if (plane == 47)
                    {
                        if ((1 <= row) && (row <= 51))
                        {
                            return true;
                        }
                    }
                    else if ((48 <= plane) && (plane <= 83))
                    {
                        if ((1 <= row) && (row <= 94))
                        {
                            return true;
                        }
                    }
                    else if ((plane == 84) && (1 <= row) && (row <= 6))
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
    }
}
