/*
 * Fills one keyword definition model with seven string values read from the XML. ParseDocument
 * builds a table that pairs each configuration key with the model member it fills. It then hands
 * each entry to SetMember in the base class, which resolves the key to an XPath, reads the single
 * matching node and stores its text. ApplicationParser calls this once per keyword element and
 * sets this instance's j index first, so the "[j]" placeholder in each path picks the current
 * element.
 */
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser
{
    /// <summary>
    /// カテゴリド: keyword定義
    /// 
    /// .applicationに指定できるキーワードテーブル
    /// </summary>
    internal class ApplicationKeywordDefinitionParser : XMLParserBase
    {

        /// <summary>
        /// The XPath configuration goes to the base class, which uses it to turn each ValueKey into
        /// a path.
        /// </summary>
        public ApplicationKeywordDefinitionParser(XPathConfig config)
            : base(config)
        {
        }

        /// <summary>
        /// xmlの解析を行う
        /// </summary>
        public override int ParseDocument(XmlData.Model.ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {

            int ret = lanvaRen.Validator.XmlControl.Common.Constants.PARSE_OK;
            // The cast throws InvalidCastException if the caller passes any model other than
            // KeywordDefinitionDto; the base methods work on the untyped model through reflection.
            KeywordDefinitionDto _model = (KeywordDefinitionDto)model;

            // Every entry is a plain data item with no null-flavor key, so only the value path is
            // read. Each MemberName must name a property of the model whose object accepts a
            // string DataValue.
            var dataInfo = new List<DataTypeInformationModel> {
                new DataTypeInformationModel { ValueKey = "ApplicationDto_KeywordDefinitionDto_KeywordDefinitionType", NullFlavorKey = string.Empty, MemberName = "KeywordDefinitionType",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_KeywordDefinitionDto_KeywordDefinitionTypeOid", NullFlavorKey = string.Empty, MemberName = "KeywordDefinitionTypeOid",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_KeywordDefinitionDto_KeywordDefinitionCode", NullFlavorKey = string.Empty, MemberName = "KeywordDefinitionCode",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_KeywordDefinitionDto_KeywordDefinitionCodeOid", NullFlavorKey = string.Empty, MemberName = "KeywordDefinitionCodeOid",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_KeywordDefinitionDto_KeywordDefinitionCodeStatus", NullFlavorKey = string.Empty, MemberName = "KeywordDefinitionCodeStatus",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_KeywordDefinitionDto_DisplayName", NullFlavorKey = string.Empty, MemberName = "DisplayName",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationDto_KeywordDefinitionDto_DisplayNameUpdateMode", NullFlavorKey = string.Empty, MemberName = "DisplayNameUpdateMode",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
            };

            // Entries are processed in list order. SetMember returns PARSE_OK for Data entries, so
            // all seven are read unless an exception propagates.
            foreach (var item in dataInfo)
            {
                ret = SetMember(item, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != lanvaRen.Validator.XmlControl.Common.Constants.PARSE_OK)
                {
                    break;
                }
            }

            // Returns PARSE_OK, or the first non-OK code from SetMember.
            return ret;
        }

        /// <summary>
        /// ログ出力用ロガー
        /// </summary>
        protected static readonly log4net.ILog Logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }

}
