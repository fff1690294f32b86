/*
 * Resolves item names to XPath expressions from the CSV loaded by CsvConfigBase and fills in the
 * index and reference placeholders those expressions carry. GetXPath takes zero-based indexes,
 * where -1 leaves a placeholder as it is. GetXPathList takes one-based indexes and converts them.
 * It then gathers every expression for an item: either the plain key with an optional ".n"
 * variant, or a numbered series of ".p1", ".p2" parts.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using lanvaRen.Validator.XmlControl.Util;

namespace lanvaRen.Validator.XmlControl.Config
{
    /// <summary>
    /// XPath定義ファイル情報サービスクラスです。
    /// </summary>
    public class XPathConfig : CsvConfigBase
    {
        #region フィールド
        /// <summary>
        /// ロガー情報
        /// </summary>
        protected static readonly ILog Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion フィールド

        /// <summary>
        /// XPathを取得します。
        /// </summary>
        /// <param name="key">XPathコンフィグレーションのキー</param>
        /// <returns>取得したXPath</returns>
        public string GetXPath(string key, int iIndex = -1, int jIndex = -1, int kIndex = -1, int lIndex = -1,
            string refKeyG = "", string refKeyE = "")
        {
            // Unlike XPathList, this reads the field directly, so it has to load here when the
            // dictionary is missing.
            if (_xPathList == null)
            {
                loadConfig();
            }
            if (!_xPathList.ContainsKey(key))
            {
                // An unknown key yields an empty string, which GetXPathList uses as its
                // end-of-series signal.
                return string.Empty;
            }
            string xpath = _xPathList[key];
            //ドキュメントXMLを用いた際のリストのインデックス始点は1始まりのため
            xpath = xpath.Replace("[n]", "[1]");
            // Each index is zero-based and is written one higher because XPath positions start at
            // 1. With the value "/a/b[i]/c[j]", iIndex 0 and jIndex 2 give "/a/b[1]/c[3]". Every
            // occurrence of a placeholder is replaced.
            if (iIndex != -1)
            {
                xpath = xpath.Replace("[i]", string.Format("[{0}]", iIndex + 1));
            }
            if (jIndex != -1)
            {
                xpath = xpath.Replace("[j]", string.Format("[{0}]", jIndex + 1));
            }
            if (kIndex != -1)
            {
                xpath = xpath.Replace("[k]", string.Format("[{0}]", kIndex + 1));
            }
            if (lIndex != -1)
            {
                xpath = xpath.Replace("[l]", string.Format("[{0}]", lIndex + 1));
            }
            // A null or empty reference key leaves its literal bracketed token in the expression.
            if (!string.IsNullOrEmpty(refKeyG))
            {
                xpath = xpath.Replace("[G.kIDdrug]", refKeyG);
            }
            if (!string.IsNullOrEmpty(refKeyE))
            {
                xpath = xpath.Replace("[G.kIDreact]", refKeyE);
            }

            return xpath;
        }

        /// <summary>
        /// XPathリストを取得します。
        /// </summary>
        /// <param name="itemName">XPathコンフィグレーションのキー</param>
        /// <returns>取得したXPath</returns>
        public List<string> GetXPathList(string itemName, int iIndex = 0, int jIndex = 0, int kIndex = 0, int lIndex = 0,
            string refGid = "", string refEid = "")
        {
            var xpathList = new List<string>();
            // This reloads the CSV from its stream on every call and replaces the dictionary, even
            // when it is already loaded.
            loadConfig();
            if (_xPathList.ContainsKey(itemName))
            {
                // Indexes are passed minus one, so a caller's 1 becomes position [1]. The default
                // 0 becomes -1, which leaves that placeholder unreplaced.
                var xpath = GetXPath(itemName, iIndex - 1, jIndex - 1, kIndex - 1, lIndex - 1, refGid, refEid);
                xpathList.Add(xpath);
                xpath = GetXPath(itemName + ".n", iIndex - 1, jIndex - 1, kIndex - 1, lIndex - 1, refGid, refEid);
                if (!string.IsNullOrEmpty(xpath))
                {
                    xpathList.Add(xpath);
                }
            }
            else
            {
                // When the plain key is absent, "item.p1", "item.p2" and so on are read until the
                // first missing or empty one, so the list is empty if "item.p1" is absent. With
                // parts p1 and p2 where only p1 has a ".n" entry, the result is p1, p1.n, p2.
                var prtIndex = 1;
                while (true)
                {
                    var kmcItemName = itemName + ".p" + prtIndex;
                    var xpath = GetXPath(kmcItemName, iIndex - 1, jIndex - 1, kIndex - 1, lIndex - 1, refGid, refEid);
                    if (string.IsNullOrEmpty(xpath))
                    {
                        break;
                    }
                    xpathList.Add(xpath);
                    xpath = GetXPath(kmcItemName + ".n", iIndex - 1, jIndex - 1, kIndex - 1, lIndex - 1, refGid, refEid);
                    if (!string.IsNullOrEmpty(xpath))
                    {
                        xpathList.Add(xpath);
                    }
                    prtIndex += 1;
                }
            }

            return xpathList;
        }

        /// <summary>
        /// XPath情報CSVを読み込むストリームを取得します。
        /// </summary>
        /// <returns>XPath情報CSV読み込みストリーム</returns>
        protected override System.IO.Stream getConfigStream()
        {
            return ResourceUtil.GetResouceStream(ResourceUtil.XPATH_DEF);
        }
    }
}
