/*
 * Builds a namespace manager that binds prefix "ns" to the HL7 v3 namespace and "xsi" to the
 * schema-instance namespace, so XPath queries must address elements as "ns:name".
 */
using System.Xml;

namespace lanvaRen.Validator.XmlControl.Extend.XmlDocumentExt
{
    /// <summary>
    /// XmlDocumentクラスの拡張メソッドを定義したクラス
    /// </summary>
    public static class XmlDocumentExt
    {
        /// <summary>
        /// ドキュメントに追加された名前空間クエリの管理に役立つXmlNamespaceManagerを返す
        /// </summary>
        /// <param name="own">拡張元</param>
        /// <returns>名前空間を管理するXmlNamespaceManager</returns>
        public static XmlNamespaceManager GetNamespaceManagerEx(this XmlDocument own)
        {
            var manager = new XmlNamespaceManager(own.NameTable);
            manager.AddNamespace("ns", "urn:hl7-org:v3");
            manager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

            return manager;
        }
    }
}
