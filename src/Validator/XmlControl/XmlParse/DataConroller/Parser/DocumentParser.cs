/*
 * Reads one document element from the submission XML with direct XPath queries and copies nine of
 * its values into a DocumentDto. Unlike the descriptor-driven parsers beside it, it does not call
 * SetMember: it locates one node, then queries each field relative to that node, using only xNavi
 * and xMng. The checksum is the integrityCheck element's text, while the other values are
 * attributes. It returns 1 when the node is not found and 0 otherwise, so a missing individual
 * field never counts as failure.
 */
using log4net;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser
{
    /// <summary>
    /// 文書パースクラス
    /// </summary>
    internal class DocumentParser : XMLParserBase
    {
        #region ログ

        //ログ
        protected static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public DocumentParser(XPathConfig config) : base(config)
        {
        }

        /// <summary>
        /// XMLデータをパースする
        /// </summary>
        /// <returns>0：成功、1：失敗</returns>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {

            // インプットモデル変換
            DocumentDto targetModel = (DocumentDto)model;
            // ノードの特定
            string xpath = ReplaceXPathIndex("/ns:PORP_IN000001UV//ns:submissionUnit/ns:componentOf1/ns:submission/ns:componentOf/ns:application/ns:component[j]/ns:document");
            // The path, with its literal [j] step, goes through ReplaceXPathIndex before
            // selection. The // step lets submissionUnit sit at any depth below the root element.
            // SelectSingleNode takes the first match in document order and returns null when
            // nothing matches.
            XPathNavigator node = xNavi.SelectSingleNode(xpath, xMng);
            if (node == null)
            {
                // Returning here, before any assignment, leaves every DocumentDto field as it was.
                return 1;
            }

            // Document Element IDのパース
            targetModel.DocumentId.DataValue = node.SelectSingleNode("ns:id/@root", xMng)?.Value;
            // Document Titleのパース
            targetModel.DocumentTitle.DataValue = node.SelectSingleNode("ns:title/@value", xMng)?.Value;
            // Document Referenceのパース
            targetModel.DocumentPath.DataValue = node.SelectSingleNode("ns:text/ns:reference/@value", xMng)?.Value;
            // Document Checksumのパース
            targetModel.DocumentChecksum.DataValue = node.SelectSingleNode("ns:text/ns:integrityCheck", xMng)?.Value;
            // DocumentIntegrityCheckAlgorithmのパース
            targetModel.DocumentIntegrityCheckAlgorithm.DataValue = node.SelectSingleNode("ns:text/@integrityCheckAlgorithm", xMng)?.Value;
            // Document Thumbnailのパース
            targetModel.DocumentThumbnail.DataValue = node.SelectSingleNode("ns:text/ns:thumbnail/@value", xMng)?.Value;
            // Document Descriptionのパース
            targetModel.DocumentDescription.DataValue = node.SelectSingleNode("ns:text/ns:description/@value", xMng)?.Value;
            // Document Charsetのパース
            targetModel.DocumentCharset.DataValue = node.SelectSingleNode("ns:text/@charset", xMng)?.Value;
            // Title Update Modeのパース
            targetModel.UpdateMode.DataValue = node.SelectSingleNode("ns:title/@updateMode", xMng)?.Value;

            // The null-conditional call skips logging if Logger is null. A null DocumentId is
            // concatenated as an empty string.
            Logger?.Debug("パース完了(Document) DocumentId:" + targetModel.DocumentId.DataValue);

            // Reached even when every field query found nothing and all nine DataValue entries are
            // null.
            return 0;

        }

    }

}
