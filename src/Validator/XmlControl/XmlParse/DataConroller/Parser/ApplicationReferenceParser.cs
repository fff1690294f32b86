/*
 * Fills one application reference with one string value, then a list of reason items parsed by a
 * child parser whose k index is set per item. ApplicationParser runs it once per reference with
 * this instance's j index already set. That j index is passed on to the child, so reason paths can
 * hold both "[j]" and "[k]".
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
    /// カテゴリド: 準拠アプリケーションキーワード
    /// 
    /// .applicationに指定できるキーワードテーブル
    /// </summary>
    internal class ApplicationReferenceParser : XMLParserBase
    {

        /// <summary>
        /// Child parser for reason items, created once in the constructor and reused for each
        /// reason.
        /// </summary>
        protected ApplicationReferenceReasonParser _applicationReferenceReasonParser;

        public ApplicationReferenceParser(XPathConfig config)
            : base(config)
        {
            _applicationReferenceReasonParser = new ApplicationReferenceReasonParser(config);
        }

        /// <summary>
        /// xmlの解析を行う
        /// </summary>
        public override int ParseDocument(XmlData.Model.ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {

            int ret = lanvaRen.Validator.XmlControl.Common.Constants.PARSE_OK;
            // Throws InvalidCastException for any model other than ApplicationReferenceDto.
            ApplicationReferenceDto _model = (ApplicationReferenceDto)model;

            // The reason list uses KLoop: the child keeps this parser's i, j and l indexes and
            // gets the item position as k. For the second reference and third reason, "[j]"
            // becomes "[2]" and "[k]" becomes "[3]".
            var dataInfo = new List<DataTypeInformationModel> {
                new DataTypeInformationModel { ValueKey = "ApplicationReferenceDto_ReferencedApplicationId", NullFlavorKey = string.Empty, MemberName = "ReferencedApplicationId",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationReferenceDto_ApplicationReferenceReasonList",   MemberName = "ApplicationReferenceReasonList",  DataPattern = DataTypeInformationModel.Pattern.StructList, LoopType = DataTypeInformationModel.LoopItem.KLoop, DataType = typeof(ApplicationReferenceReasonDto), XMLParser =_applicationReferenceReasonParser },
            };

                        foreach (var item in dataInfo)
            {
                // Stops at the first non-OK code. The string entry is Data, so it yields PARSE_OK
                // and only the reason list can end the method with a failure.
                ret = SetMember(item, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != lanvaRen.Validator.XmlControl.Common.Constants.PARSE_OK)
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// ログ出力用ロガー
        /// </summary>
        protected static readonly log4net.ILog Logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }

}
