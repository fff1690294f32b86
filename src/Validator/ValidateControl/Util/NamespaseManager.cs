using System.Xml;

namespace lanvaRen.Validator.ValidateControl.Util
{
    /// <summary>
	/// クラス名:NamespaseManager
	/// クラス概要:XML名前管理
	/// 作成者:
	/// 作成日:2020/11/25
	/// </summary>
	/// <remarks>
	/// 更新日:
	/// 更新者:
	/// 更新内容:
	/// </remarks>
    public class NamespaseManager
    {
        #region XML名前
        /// <summary>
		/// メソッド名：GetNamespaceManager
		/// メソッド概要：XML名前
		/// 作成者:
		/// 作成日:2020/11/25
		/// </summary>
		/// <remarks>
		/// 更新日:
		/// 更新者:
		/// 更新内容:
		/// </remarks>
        /// <param name="xmlDocument">XMLドキュメント オブジェクト</param>
        /// <returns>結果値</returns>
        public XmlNamespaceManager GetNamespaceManager(XmlDocument xmlDocument)
        {
            // Rule XPaths must use the "ns" prefix for the default HL7 v3 namespace; an unprefixed
            // element name would match nothing in these documents.
            XmlNamespaceManager _nsMgr = new XmlNamespaceManager(xmlDocument.NameTable);
            _nsMgr.AddNamespace("ns", "urn:hl7-org:v3");
            // The xsi prefix is registered so that XPaths can test xsi:type attributes.
            _nsMgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            return _nsMgr;
        }
        #endregion
    }
}
