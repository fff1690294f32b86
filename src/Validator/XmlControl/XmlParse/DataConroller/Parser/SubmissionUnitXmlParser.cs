/*
 * Entry point for reading one XML file into a SubmissionUnitXmlDto. Parse checks that the file
 * exists and loads it into ParseXmlInstance. It then loads the file a second time through the
 * reader from GetXmlReaderWithValidate, whose messages Settings_ValidationEventHandler collects in
 * ErrorMessageList, and runs ParseDocument with navigators over both loads. ParseDocument walks a
 * fixed list of member descriptions through the inherited SetMember, handing nested parts to the
 * ReceiveParser, CoUParser, DocumentParser and SubmissionParser built in the constructor. Parse
 * returns 1 on a missing file, any exception, any validation message or a non-zero ParseDocument
 * result, and 0 otherwise.
 */
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.Extend.XmlDocumentExt;
using lanvaRen.Validator.XmlControl.Extend.XmlRWExt;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser
{
    /// <summary>
    /// XML仕様書パーサ
    /// </summary>
    internal class SubmissionUnitXmlParser
        : XMLParserBase
    {
        /// <summary>
        /// Hides the base member with new, so the handler and Parse use this list and not the
        /// inherited one. It is null until Parse first runs and is replaced with an empty list on
        /// every call.
        /// </summary>
        protected new List<string> ErrorMessageList;
        /// <summary>
        /// Child parsers for the nested DTOs, created once from the constructor's config and reused
        /// on every ParseDocument call.
        /// </summary>
        private ReceiveParser ReceiveParser { get; }
        private CoUParser CouParser { get; }
        private DocumentParser DocumentParser { get; }
        private SubmissionParser SubmissionParser { get; }

        /// <summary>
        /// Logger defaults to null; every log call is skipped without one.
        /// </summary>
        private ILog Logger { get; }
        /// <summary>
        /// The plain load of the last file Parse opened. It is set before the validating load, so
        /// it holds the document even when Parse then returns 1.
        /// </summary>
        public XmlDocument ParseXmlInstance { get; private set; }
        /// <summary>
        /// Replaced with a new DTO just before each ParseDocument, so members from an earlier file
        /// do not carry over. A missing file or an exception before that point leaves the previous
        /// result in place.
        /// </summary>
        public SubmissionUnitXmlDto ParseResult { get; private set; } = new SubmissionUnitXmlDto(null, 0);
        public SubmissionUnitXmlParser(XPathConfig config, ILog logger=null) : base(config)
        {
            ReceiveParser = new ReceiveParser(config);
            CouParser = new CoUParser(config);
            DocumentParser = new DocumentParser(config);
            SubmissionParser = new SubmissionParser(config);
            Logger = logger;
        }

        /// <summary>
        /// バリエーションハンドラ
        /// </summary>
        protected void Settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // エラーメッセージに追加
            Logger?.InfoFormat("Validation Error: {0}",e.Message);
            // ErrorMessageList must already exist, which Parse ensures by creating it before the
            // reader is opened. A non-empty list makes Parse return 1 even when ParseDocument
            // returns 0.
            ErrorMessageList.Add(e.Message);
        }

        /// <summary>
        /// XMLインスタンスを値を取得する
        /// </summary>
        /// <returns>0:Normal,1:Error</returns>
        public int Parse(string xmlPath)
        {
            int result = 0;
            // Reset per call so messages from a previous file do not count against this one.
            ErrorMessageList = new List<string>();
            Logger?.Info("xmlPath:" + xmlPath);
            try
            {
                var xmlInfo = new FileInfo(xmlPath);
                // A missing file returns 1 straight away, leaving ParseXmlInstance and ParseResult
                // as they were and logging only the path.
                if (!File.Exists(xmlInfo.FullName))
                {

                    return 1;
                }
                else
                {
                    //XmlInstanceDocumentのインスタンスを生成
                    var doc = new XmlDocument();
                    // Malformed XML throws here and is caught below, giving 1.
                    doc.Load(xmlInfo.FullName);
                    // xMng comes from this plain load and is paired with the XPathDocument
                    // navigator, while xMngWVali comes from the second load.
                    var xMng = doc.GetNamespaceManagerEx();
                    ParseXmlInstance = doc;


                    Logger?.Info("パース開始");

                    // The extension opens a reader on the same file that reports to
                    // Settings_ValidationEventHandler. The using block disposes the reader only
                    // after ParseDocument has run.
                    using (var reader = xmlInfo.FullName.GetXmlReaderWithValidate(Settings_ValidationEventHandler, false))
                    {

                        //XmlInstanceDocumentのインスタンスを生成
                        var readerDoc = new XmlDocument();
                        // Load consumes the reader to the end, so messages reported while reading
                        // have reached the handler before ParseDocument starts.
                        readerDoc.Load(reader);
                        var xMngWVali = readerDoc.GetNamespaceManagerEx();
                        ParseResult = new SubmissionUnitXmlDto(null, 0);
                        // The first navigator walks a fresh XPathDocument of the file, paired with
                        // xMng. The second walks readerDoc, paired with xMngWVali, and SetMember
                        // receives both.
                        result = ParseDocument(ParseResult, new XPathDocument(xmlInfo.FullName).CreateNavigator(),
                            xMng, readerDoc.CreateNavigator(), xMngWVali);
                        // Example: if ParseDocument returns 0 but the reader reported one message,
                        // the count is 1 and Parse returns 1. Only a 0 result with no messages
                        // reaches the else branch.
                        if (result != 0 || ErrorMessageList.Count != 0)
                        {
                            Logger?.Info(string.Format("return {0}",1));
                            return 1;
                        }
                        else
                        {
                            // result is always 0 on this branch.
                            Logger?.Info(string.Format("return {0}", result));
                            return result;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from file access, loading or parsing is logged when a logger
                // exists and turned into 1.
                Logger?.Error(e);
                return 1;
            }
        }
        /// <summary>
        /// Parse calls this with ParseResult as model. It fills the top-level DTO from the list
        /// below, stops at the first non-zero SetMember result and returns it.
        /// </summary>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            int result = 0;
            // The receiver struct and the CoU and document lists, both JLoop StructLists, are
            // filled first. The string members follow, then the nested SubmissionDto, and FilePath
            // comes last as the one entry marked Pattern.None.
            List<DataTypeInformationModel> dataTypeInformationModelList = new List<DataTypeInformationModel>()
            {
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_ReceiverDto",
                    MemberName = nameof(SubmissionUnitXmlDto.ReceiverDto),
                    DataPattern = DataTypeInformationModel.Pattern.Struct,
                    DataType = typeof(ReceiverDto),
                    XMLParser = ReceiveParser
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_CoUList",
                    MemberName = nameof(SubmissionUnitXmlDto.CoUList),
                    DataPattern = DataTypeInformationModel.Pattern.StructList,
                    LoopType = DataTypeInformationModel.LoopItem.JLoop,
                    DataType = typeof(CoUDto),
                    XMLParser = CouParser
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_DocumentList",
                    MemberName = nameof(SubmissionUnitXmlDto.DocumentList),
                    DataPattern = DataTypeInformationModel.Pattern.StructList,
                    LoopType = DataTypeInformationModel.LoopItem.JLoop,
                    DataType = typeof(DocumentDto),
                    XMLParser = DocumentParser
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_SubmissionUnitId",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.SubmissionUnitId),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_SubmissionUnitCode",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.SubmissionUnitCode),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_SubmissionUnitCodeOid",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.SubmissionUnitCodeOid),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_SubmissionUnitTitle",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.SubmissionUnitTitle),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_CategoryEventCode",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.CategoryEventCode),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_CategoryEventCodeOid",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.CategoryEventCodeOid),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_CategoryEvent2Code",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.CategoryEvent2Code),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_CategoryEvent2CodeOid",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.CategoryEvent2CodeOid),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_SubmissionDto",
                    MemberName = nameof(SubmissionUnitXmlDto.SubmissionDto),
                    DataPattern = DataTypeInformationModel.Pattern.Struct,
                    DataType = typeof(SubmissionDto),
                    XMLParser = SubmissionParser
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionUnitXmlDto_FilePath",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionUnitXmlDto.FilePath),
                    DataPattern = DataTypeInformationModel.Pattern.None,
                    DataType = typeof(StringDataTemplate)
                },
             };

            foreach (var item in dataTypeInformationModelList)
            {
                // The other parsers pass a static logger here, but this one passes the injected
                // Logger, which may be null.
                result = SetMember(item, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);

                if (result != 0)
                {
                    // Entries after a failing one, FilePath included, stay as the fresh DTO had
                    // them.
                    break;
                }
            }

            return result;
        }
    }
}
