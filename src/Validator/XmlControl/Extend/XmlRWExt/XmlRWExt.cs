/*
 * Extension helpers for reading and writing HL7 v3 XML. GetXmlReaderWithValidate builds a reader
 * that validates against whichever configured schemas it can find, and falls back to an
 * unvalidated reader when it finds none. WriteCommonHeader opens the fixed root element, after
 * which WriteFromXmlNode appends serialized nodes; the caller closes the root.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using lanvaRen.Validator.XmlControl.Util;
using lanvaRen.Validator.Properties;
using log4net;

namespace lanvaRen.Validator.XmlControl.Extend.XmlRWExt
{
    /// <summary>
    /// XmlRWクラスの拡張メソッドを定義したクラス
    /// </summary>
    public static class XmlRWExt
    {
        /// <summary>
        /// Every schema is registered under this target namespace, and the root element written by
        /// WriteCommonHeader uses it too.
        /// </summary>
        static readonly string defaultNamespace = "urn:hl7-org:v3";

        /// <summary>
        /// スキーマ検証付きのXMLリーダーを取得します。
        /// </summary>
        /// <param name="xmlFilePath">XML対象パス</param>
        /// <param name="validateEvent">検証イベントハンドラ（デリゲート）</param>
        /// <param name="isAck">判定結果のXMLならtrue,通常のXMLならfalse</param>
        /// <returns>検証付きXMLネームスペース定義情報付きXMLリーダー</returns>
        public static XmlReader GetXmlReaderWithValidate(this string xmlFilePath, ValidationEventHandler validateEvent, bool isAck = false)
        {
            var setting = new XmlReaderSettings();

            
            var isSchemaSettings = false;

            // The settings hold comma-separated schema entries, and for acknowledgement XML the
            // Ack list replaces the normal list rather than extending it. Entries are not trimmed,
            // so a space after a comma becomes part of the name.
            var split_Settings = Settings.Default.SchemaSettings.Split(',');
            if (isAck)
            {
                split_Settings = Settings.Default.SchemaSettingsAck.Split(',');
            }

            foreach (var schema in split_Settings)
            {
                XmlReader xsdXml = null;

                // An entry is first tried as a path. Otherwise it is treated as a file name
                // searched under the schema folder, and an entry found in neither place is
                // skipped.
                if (File.Exists(schema))
                {
                    // 直接パス指定しされている場合
                    xsdXml = XmlReader.Create(schema);
                }
                else
                {
                    // スキーマフォルダ配下をサブディレクトリも含めて検索する

                    var schemaFilePath = ResourceUtil.GetSchemaFilePath(schema);
                    if (File.Exists(schemaFilePath))
                    {
                        xsdXml = XmlReader.Create(schemaFilePath);
                    }
                }

                if (xsdXml != null)
                {
                    setting.Schemas.Add(defaultNamespace, xsdXml);
                    isSchemaSettings = true;
                }
            }

            // If no entry resolved, the reader does no validation and the handler is never
            // attached.
            if (!isSchemaSettings)
            {
                setting.ValidationType = ValidationType.None;
            }
            else
            {
                setting.ValidationType = ValidationType.Schema;

                // With schemas but no handler, validation errors are thrown as
                // XmlSchemaValidationException during reading instead of being raised as events.
                if (validateEvent != null)
                {
                    // 検証エラー発生時に検証イベントハンドラに登録
                    setting.ValidationEventHandler += validateEvent.Invoke;
                }
            }
            // 検証付きXMLリーダーを返却
            return XmlReader.Create(xmlFilePath, setting);
        }

        /// <summary>
        /// XMLの共通ヘッダ部を出力
        /// </summary>
        /// <param name="own">拡張元</param>
        public static void WriteCommonHeader(this XmlWriter own)
        {
            // 宣言 
            var doc = new XmlDocument();
            // The declaration is written through a throwaway XmlDocument. The root element is left
            // open and must be closed by the caller once the body is written.
            var xmlDecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDecl.WriteTo(own);
            own.WriteStartElement("PORP_IN000001UV", defaultNamespace);
            own.WriteAttributeString("ITSVersion", "XML_1.0");
            own.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", @"urn:hl7-org:v3 PORP_IN000001UV.xsd");
        }

        /// <summary>
        /// XMLノードから出力する
        /// </summary>
        /// <param name="node"></param>
        public static void WriteFromXmlNode(this XmlWriter own, XmlNode node)
        {
            // 名前空間の指定
            var ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            ns.Add(string.Empty, defaultNamespace);
            // XMLデータにシリアライズして出力
            var xs = new XmlSerializer(node.GetType());
            xs.Serialize(own, node, ns);
            // The raw newline puts each serialized node on its own line when several are written
            // in a row.
            own.WriteRaw(System.Environment.NewLine);
        }
    }
}
