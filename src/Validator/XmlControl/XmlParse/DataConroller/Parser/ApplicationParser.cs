/*
 * Fills an application model with four string values read directly, then two lists whose items are
 * parsed by child parsers. Each table entry goes through the base SetMember. For the two
 * StructList entries, SetMember counts the matching nodes and creates one item per node. The child
 * parser fills each item with its j index set to the item's position, and the item is then added
 * to the model's list. Processing stops at the first entry that returns a non-OK code, so a
 * failure in the reference list leaves the keyword list unread.
 */
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser
{

    /// <summary>
    /// カテゴリド: アプリケーションID
    /// 
    /// .applicationに指定できるキーワードを管理するテーブル
    /// </summary>
    internal class ApplicationParser : XMLParserBase
    {
        /// <summary>
        /// 準拠アプリケーションのパーサ
        /// </summary>
        protected ApplicationReferenceParser _applicationReferenceParser;

        /// <summary>
        /// アプリケーションキーワードのパーサ
        /// </summary>
        protected ApplicationKeywordDefinitionParser _keywordDefinitionParser;

        /// <summary>
        /// The child parsers are created once and reused for every item and every call. Their loop
        /// indexes and reference IDs are overwritten before each item is parsed.
        /// </summary>
        public ApplicationParser(XPathConfig config)
            : base(config)
        {
            _applicationReferenceParser = new ApplicationReferenceParser(config);
            _keywordDefinitionParser = new ApplicationKeywordDefinitionParser(config);
        }

        /// <summary>
        /// xmlの解析を行う
        /// </summary>
        public override int ParseDocument(XmlData.Model.ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {

            int ret = lanvaRen.Validator.XmlControl.Common.Constants.PARSE_OK;
            // Throws InvalidCastException for any model other than ApplicationDto.
            ApplicationDto _model = (ApplicationDto)model;

            // Both list entries use JLoop, so the child's "[j]" placeholder becomes the item's
            // one-based position. The ApplicationReferenceList entry comes first, so it is parsed
            // before the keyword list.
            var dataInfo = new List<DataTypeInformationModel> {
                new DataTypeInformationModel { ValueKey = "ApplicationDto_ApplicationId", NullFlavorKey = string.Empty, MemberName = "ApplicationId",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_ApplicationIdExtension", NullFlavorKey = string.Empty, MemberName = "ApplicationIdExtension",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_ApplicationCode", NullFlavorKey = string.Empty, MemberName = "ApplicationCode",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_ApplicationCodeOid", NullFlavorKey = string.Empty, MemberName = "ApplicationCodeOid",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_ApplicationReferenceList",   MemberName = "ApplicationReferenceList",  DataPattern = DataTypeInformationModel.Pattern.StructList, LoopType = DataTypeInformationModel.LoopItem.JLoop, DataType = typeof(ApplicationReferenceDto), XMLParser =_applicationReferenceParser },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_KeywordDefinitionList",   MemberName = "KeywordDefinitionList",  DataPattern = DataTypeInformationModel.Pattern.StructList, LoopType = DataTypeInformationModel.LoopItem.JLoop, DataType = typeof(KeywordDefinitionDto), XMLParser =_keywordDefinitionParser },
            };

            foreach (var item in dataInfo)
            {
                // For a list entry the returned code is the child parser's first failure; items
                // parsed before that failure stay in the list.
                ret = SetMember(item, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != lanvaRen.Validator.XmlControl.Common.Constants.PARSE_OK)
                {
                    break;
                }
            }

            // Returns PARSE_OK or the first non-OK code; any later entries are not processed.
            return ret;
        }

        /// <summary>
        /// ログ出力用ロガー
        /// </summary>
        protected static readonly log4net.ILog Logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }

}
