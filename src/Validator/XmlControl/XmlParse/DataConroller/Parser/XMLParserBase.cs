/*
 * Shared machinery for the parsers: it turns configuration keys into XPath expressions, reads node
 * values and counts, and fills model members by reflection. Each subclass's ParseDocument lists
 * its members and calls SetMember, which either stores a string read from the single matching node
 * or creates child models and hands them to another parser. Position in nested lists is kept as
 * state on each parser instance. Before a child parser runs, the parent copies its own i, j, k and
 * l indexes into the child and sets the one for the current loop, and ReplaceXPathIndex
 * substitutes them into every path the child builds.
 */
using lanvaRen.Validator.XmlControl;
using lanvaRen.Validator.XmlControl.Common;
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.XmlData;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model;
using System;
using System.Linq;

using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.Xml.Schema;

using System.Diagnostics;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser
{
    /// <summary>
    /// Subclasses implement ParseDocument. The index fields are private, yet SetStructMember and
    /// SetStructListMember can write them on the child parser because that parser is also an
    /// XMLParserBase.
    /// </summary>
    internal abstract class XMLParserBase
    {

        /// <summary>
        /// xpath定義ファイル
        /// </summary>
        private XPathConfig XPathDefine { get; }

        /// <summary>
        /// 参照GID
        /// </summary>
        public string ReferenceGID { get; set; } = string.Empty;

        /// <summary>
        /// 参照EID
        /// </summary>
        public string ReferenceEID { get; set; } = string.Empty;

        /// <summary>
        /// i loopの配列番号
        /// </summary>
        int _iIndex = -1;

        /// <summary>
        /// j loopの配列番号
        /// </summary>
        int _jIndex = -1;

        /// <summary>
        /// k loopの配列番号
        /// </summary>
        int _kIndex = -1;

        /// <summary>
        /// l loopの配列番号
        /// </summary>
        int _lIndex = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="config">xpath定義</param>
        protected XMLParserBase(XPathConfig config)
        {
            // Kept for the parser's lifetime; GetXPath is its only reader.
            this.XPathDefine = config;
        }

        /// <summary>
        /// xmlの解析を行う
        /// </summary>
        public abstract int ParseDocument(lanvaRen.Validator.XmlControl.XmlData.Model.ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali);

        /// <summary>
        /// 指定したXpathの値を取得する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="xNavi"></param>
        /// <param name="xMng"></param>
        /// <param name="isMultipleError"></param>
        /// <returns></returns>
        protected string GetStringValue(string key, string refIDGk, string refIDE, XPathNavigator xNavi, XmlNamespaceManager xMng, out bool isMultipleError, log4net.ILog log = null)
        {

            // Stays null when the resolved path is null or empty, which is reported the same way
            // as a path that matches nothing.
            XPathNodeIterator targetNode = null;

            var xpath = GetXPath(key, refIDGk, refIDE);
            if (!String.IsNullOrEmpty(xpath))
            {
                // The path is evaluated relative to xNavi's current node, using the prefixes
                // registered in xMng.
                targetNode = (XPathNodeIterator)xNavi.Select(xpath, xMng);
            }

            // No match returns null with isMultipleError false, which lets callers tell a missing
            // node apart from several matches.
            if (targetNode == null || targetNode.Count == 0)
            {
                if (log != null)
                {
                    log.DebugFormat("xpath nodata.key:{0} path:{1}", key, xpath);
                }

                isMultipleError = false;
                return null;
            }
            else if (targetNode.Count > 1)
            {
                if (log != null)
                {
                    log.DebugFormat("xpath multiple error. key:{0} path:{1}", key, xpath);
                }

                // More than one match counts as an error. The method returns an empty string
                // instead of choosing a node, and sets isMultipleError.
                isMultipleError = true;
                return string.Empty;
            }

            // Exactly one node matched; MoveNext positions the iterator on it, since Current is
            // not on a result before the first MoveNext.
            targetNode.MoveNext();

            isMultipleError = false;

            // Value is the node's string value, e.g. the concatenated text of an element or the
            // text of an attribute.
            return targetNode.Current.Value;
        }

        /// <summary>
        /// True when the resolved path matches at least one node; it uses the same placeholder
        /// substitution as the value reads.
        /// </summary>
        protected bool CheckExistsTargetNode(string key, XPathNavigator xNavi, XmlNamespaceManager xMng,string refIDGk, string refIDE)
        {
            var xpath = GetXPath(key, refIDGk, refIDE);
            return xNavi.SelectSingleNode(xpath, xMng) != null;
        }

        protected int GetDataCount(string key, XPathNavigator xNavi, XmlNamespaceManager xMng, string refIDGk, string refIDE)
        {
            var xpath = GetXPath(key, refIDGk, refIDE);
            // Evaluate returns a number, string or boolean for expressions that are not node sets.
            // The as cast turns those into null, so a path like count(x) gives 0 rather than its
            // numeric result.
            var itr = xNavi.Evaluate(xpath, xMng) as XPathNodeIterator;
            if (itr == null)
            {
                return 0;
            }
            // Number of matching nodes, which SetStructListMember uses as the number of list items
            // to create.
            return itr.Count;
        }

        /// <summary>
        /// Builds the final path in three steps: fetch the configured path for the key, fill the
        /// loop placeholders from this instance's indexes, then fill the two reference ID
        /// placeholders.
        /// </summary>
        protected string GetXPath(string key, string refIDGk, string refIDE)
        {
            // The index arguments are -1 and the ID arguments empty here, because substitution is
            // done below rather than by the configuration.
            string xpath = this.XPathDefine.GetXPath(key, -1, -1, -1, -1, "", "");
            xpath = ReplaceXPathIndex(xpath);
            if (!string.IsNullOrEmpty(refIDGk))
            {
                // Replaced only when an ID is given; with an empty ID the placeholder text stays
                // in the path.
                xpath = xpath.Replace("[G.kIDdrug]", refIDGk);
            }
            if (!string.IsNullOrEmpty(refIDE))
            {
                xpath = xpath.Replace("[G.kIDreact]", refIDE);
            }
            return xpath;
        }

        /// <summary>
        /// xpathの「[i」「[j」「[k」「[l」の部分を実際の配列の場所に置き換える。
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        protected string ReplaceXPathIndex(string xpath)
        {

            // -1 means the loop is not active for this parser, so its placeholder is left as it
            // is. Indexes are zero-based and XPath positions start at 1, so an _iIndex of 0 turns
            // "[i]" into "[1]".
            if (_iIndex != -1)
            {
                xpath = xpath.Replace("[i]", string.Format("[{0}]", (_iIndex + 1)));
            }

            if (_jIndex != -1)
            {
                xpath = xpath.Replace("[j]", string.Format("[{0}]", (_jIndex + 1)));
            }

            if (_kIndex != -1)
            {
                xpath = xpath.Replace("[k]", string.Format("[{0}]", (_kIndex + 1)));
            }

            if (_lIndex != -1)
            {
                xpath = xpath.Replace("[l]", string.Format("[{0}]", (_lIndex + 1)));
            }

            return xpath;
        }

        /// <summary>
        /// 設定したプロパティ件数分ループを行い、設定を行う
        /// </summary>
        protected int SetMember(DataTypeInformationModel dataInfo, ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali, log4net.ILog log)
        {
            // Only Struct and StructList can return a failure. The Data case leaves ret at
            // PARSE_OK, and a pattern not covered by the switch also returns PARSE_OK and sets
            // nothing.
            int ret = Constants.PARSE_OK;
            switch (dataInfo.DataPattern)
            {
                case DataTypeInformationModel.Pattern.Data:
                    // Reads a single string and stores it in the member's data template object.
                    SetDataMember(dataInfo, model, xNavi, xMng, log);
                    break;

                case DataTypeInformationModel.Pattern.Struct:
                    ret = SetStructMember(dataInfo, model, xNavi, xMng, xNaviWVali, xMngWVali);
                    break;

                case DataTypeInformationModel.Pattern.StructList:
                    ret = SetStructListMember(dataInfo, model, xNavi, xMng, xNaviWVali, xMngWVali);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// proなしの構造体に値を設定する場合は、この関数を使用する
        /// </summary>
        protected int SetStructMember(DataTypeInformationModel dataInfo, ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {

            //各モデルを1件分割り当てる
            var newModel = dataInfo.DataType.InvokeMember(null, BindingFlags.CreateInstance, null, null, new object[] { model, 0 });

            // The child inherits all four indexes unchanged, since a single struct adds no loop
            // level.
            dataInfo.XMLParser._iIndex = _iIndex;
            dataInfo.XMLParser._jIndex = _jIndex;
            dataInfo.XMLParser._kIndex = _kIndex;
            dataInfo.XMLParser._lIndex = _lIndex;

            //parserへ参照GID、EIDを設定
            //これを行なわないと処方単位の情報が引継がれずに不正な解析となる
            dataInfo.XMLParser.ReferenceGID = dataInfo.ReferenceGID;
            dataInfo.XMLParser.ReferenceEID = dataInfo.ReferenceEID;


            //割り当てたモデルを解析対象に追加する
            int ret = dataInfo.XMLParser.ParseDocument((ModelBase)newModel, xNavi, xMng, xNaviWVali, xMngWVali);
            // The member is set after parsing, whatever code ParseDocument returned.
            model.GetType().InvokeMember(dataInfo.MemberName, BindingFlags.SetProperty, null, model, new object[] { newModel });

            return ret;
        }

        /// <summary>
        /// proありの構造体に値を設定する場合は、この関数を使用する
        /// </summary>
        protected int SetStructListMember(DataTypeInformationModel dataInfo, ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {

            // Stays PARSE_OK when no nodes match; in that case the loop is skipped and the list is
            // left as it was.
            int ret = Constants.PARSE_OK;

            //要素数の取得
            int maxDataCount = GetDataCount(dataInfo.ValueKey, xNavi, xMng, dataInfo.ReferenceGID, dataInfo.ReferenceEID);

            //model(内部配列)の参照の取得
            var modelIList = model.GetType().InvokeMember(dataInfo.MemberName, BindingFlags.GetProperty, null, model, null);

            //parserへ参照GID、EIDを渡す
            //これを行なわないと処方単位の情報が引継がれずに不正な解析となる
            dataInfo.XMLParser.ReferenceGID = dataInfo.ReferenceGID;
            dataInfo.XMLParser.ReferenceEID = dataInfo.ReferenceEID;

            // Each item is created through a constructor taking the parent model and the
            // zero-based item position, so the item type must declare one with that signature. The
            // list property must return a non-null object with an Add method.
            for (int i = 0; i < maxDataCount; i++)
            {

                //各モデルを1件分割り当てる
                var newModel = dataInfo.DataType.InvokeMember(null, BindingFlags.CreateInstance, null, null, new object[] { model, i });
                // Only the index for this entry's loop level takes the item position; the other
                // three are copied from this parser, so deeper lists keep their ancestors'
                // positions. A LoopType outside the four cases leaves the child's indexes as they
                // were from its previous use.
                switch (dataInfo.LoopType)
                {
                    case DataTypeInformationModel.LoopItem.ILoop:
                        dataInfo.XMLParser._iIndex = i;
                        dataInfo.XMLParser._jIndex = _jIndex;
                        dataInfo.XMLParser._kIndex = _kIndex;
                        dataInfo.XMLParser._lIndex = _lIndex;
                        break;

                    case DataTypeInformationModel.LoopItem.JLoop:
                        dataInfo.XMLParser._iIndex = _iIndex;
                        dataInfo.XMLParser._jIndex = i;
                        dataInfo.XMLParser._kIndex = _kIndex;
                        dataInfo.XMLParser._lIndex = _lIndex;
                        break;

                    case DataTypeInformationModel.LoopItem.KLoop:
                        dataInfo.XMLParser._iIndex = _iIndex;
                        dataInfo.XMLParser._jIndex = _jIndex;
                        dataInfo.XMLParser._kIndex = i;
                        dataInfo.XMLParser._lIndex = _lIndex;
                        break;

                    case DataTypeInformationModel.LoopItem.LLoop:
                        dataInfo.XMLParser._iIndex = _iIndex;
                        dataInfo.XMLParser._jIndex = _jIndex;
                        dataInfo.XMLParser._kIndex = _kIndex;
                        dataInfo.XMLParser._lIndex = i;
                        break;
                }

                // The indexes must be set before this call, since the child builds every path from
                // them; the same child instance is reused on the next iteration.
                ret = dataInfo.XMLParser.ParseDocument((ModelBase)newModel, xNavi, xMng, xNaviWVali, xMngWVali);
                if (ret != Constants.PARSE_OK)
                {
                    // On failure the current item is not added. Items added in earlier iterations
                    // remain in the list, and the failing code is returned.
                    break;
                }
                // Add is looked up by reflection on the list's runtime type, so any collection
                // with a one-argument Add that accepts the item works.
                modelIList.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, modelIList, new object[] { newModel });
            }

            return ret;
        }

        /// <summary>
        /// 解析済みの文字列をモデルにセットする
        /// </summary>
        /// <param name="dataInfo">データ型情報を含んだデータモデル</param>
        /// <param name="model">ライブラリへセットするモデル</param>
        /// <param name="itemName"></param>
        /// <param name="value"></param>
        /// <param name="nfValue"></param>
        /// <param name="log"></param>
        protected void SetDataMember(DataTypeInformationModel dataInfo, ModelBase model, string itemName, string value, string nfValue, log4net.ILog log = null)
        {
            // Reads the member's current object and writes the string to its DataValue property.
            // The member must already hold an instance, because this sets a property on that
            // object rather than replacing it.
            var dataTemplate = model.GetType().InvokeMember(dataInfo.MemberName, BindingFlags.GetProperty, null, model, new object[] { });
            dataInfo.DataType.InvokeMember("DataValue", BindingFlags.SetProperty, null, dataTemplate, new object[] { value });
            if (log != null)
            {
                log.Debug("parse read name:" + itemName + " value:" + value + " nf:" + nfValue);
            }
        }

        /// <summary>
        /// xnaviから文字列をデータ型情報に沿って取得し、解析済みの文字列をモデルにセットする
        /// </summary>
        /// <param name="dataInfo">データ型情報を含んだデータモデル</param>
        /// <param name="model">ライブラリへセットするモデル</param>
        /// <param name="xNavi">xml解析用パラメータ1</param>
        /// <param name="xMng">xml解析用パラメータ2</param>
        /// <param name="log">ロガー</param>
        protected void SetDataMember(DataTypeInformationModel dataInfo, ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, log4net.ILog log)
        {

            bool isMultipleError;

            // value is null when nothing matches and empty when several nodes match; either is
            // stored as it is.
            string value = GetStringValue(dataInfo.ValueKey, dataInfo.ReferenceGID, dataInfo.ReferenceEID, xNavi, xMng, out isMultipleError, log);
            string nfValue = string.Empty;
            // The null-flavor path is read only when the entry names one, and its result
            // overwrites isMultipleError from the value read.
            if (!string.IsNullOrEmpty(dataInfo.NullFlavorKey))
            {
                nfValue = GetStringValue(dataInfo.NullFlavorKey, dataInfo.ReferenceGID, dataInfo.ReferenceEID, xNavi, xMng, out isMultipleError, log);
            }

            var val = value;
            // A missing null-flavor node gives null, which is turned into an empty string before
            // logging.
            var nf = nfValue == null ? string.Empty : nfValue;
            // The name in the log is ItemKey when that is set, otherwise ValueKey.
            var item = (string.IsNullOrEmpty(dataInfo.ItemKey)) ? dataInfo.ValueKey : dataInfo.ItemKey;
            SetDataMember(dataInfo, model, item, val, nf, log);
        }

    }

}
