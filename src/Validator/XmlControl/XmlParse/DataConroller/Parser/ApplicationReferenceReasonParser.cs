/*
 * Fills one reason item with two string values, a code and its OID, read from XPath keys through
 * the base SetMember. It has no child parser. ApplicationReferenceParser calls it once per reason,
 * with its j and k indexes set to the positions of the enclosing reference and the reason.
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
    internal class ApplicationReferenceReasonParser : XMLParserBase
    {

        /// <summary>
        /// Only passes the XPath configuration on to the base class.
        /// </summary>
        public ApplicationReferenceReasonParser(XPathConfig config)
            : base(config)
        {
        }

        /// <summary>
        /// xmlの解析を行う
        /// </summary>
        public override int ParseDocument(XmlData.Model.ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {

            int ret = lanvaRen.Validator.XmlControl.Common.Constants.PARSE_OK;
            // Throws InvalidCastException for any model other than ApplicationReferenceReasonDto.
            ApplicationReferenceReasonDto _model = (ApplicationReferenceReasonDto)model;

            // Neither entry has a null-flavor key. A missing node stores null in the member, and
            // several matching nodes store an empty string.
            var dataInfo = new List<DataTypeInformationModel> {
                new DataTypeInformationModel { ValueKey = "ApplicationReferenceReasonDto_ReasonCode", NullFlavorKey = string.Empty, MemberName = "ReasonCode",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
                new DataTypeInformationModel { ValueKey = "ApplicationReferenceReasonDto_ReasonCodeOid", NullFlavorKey = string.Empty, MemberName = "ReasonCodeOid",  DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate) },
            };

            // Both entries are Data, so SetMember returns PARSE_OK for each and the loop does not
            // end early unless an exception propagates.
            foreach (var item in dataInfo)
            {
                ret = SetMember(item, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != lanvaRen.Validator.XmlControl.Common.Constants.PARSE_OK)
                {
                    break;
                }
            }

            // Returns PARSE_OK in every case that completes without an exception.
            return ret;
        }

        /// <summary>
        /// ログ出力用ロガー
        /// </summary>
        protected static readonly log4net.ILog Logger =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }

}
