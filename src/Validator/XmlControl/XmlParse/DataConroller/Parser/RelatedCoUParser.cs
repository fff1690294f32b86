/*
 * Fills a RelatedCoUDto with two string values, the replacement type and the related CoU id. Each
 * value is described as a Data entry with a StringDataTemplate, and the entries are passed in
 * order to the inherited SetMember. Parsing stops at the first entry whose SetMember result is
 * non-zero and returns that result, so 0 means both members were processed.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Xml;
using System.Xml.XPath;
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model;
using log4net;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser
{
    internal class RelatedCoUParser
        : XMLParserBase
    {
        /// <summary>
        /// One logger per class, named after RelatedCoUParser through the declaring type of the
        /// static initializer; it is passed to each SetMember call.
        /// </summary>
        protected static readonly ILog Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        public RelatedCoUParser(XPathConfig config) : base(config)
        {

        }

        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            int result = 0;
            // The cast throws InvalidCastException if model is not a RelatedCoUDto, so callers
            // must pass one.
            RelatedCoUDto dto = (RelatedCoUDto)model;
            List<DataTypeInformationModel> dataTypeInformationModelList = new List<DataTypeInformationModel>()
            {
                new DataTypeInformationModel()
                {
                    ValueKey = "RelatedCoUDto_ReplacementType",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(RelatedCoUDto.ReplacementType),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "RelatedCoUDto_RelatedCoUId",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(RelatedCoUDto.RelatedCoUId),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
            };

            foreach (var item in dataTypeInformationModelList)
            {
                result = SetMember(item, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);

                // A non-zero result ends the loop early, so a member after a failing one is left
                // untouched.
                if (result != 0)
                {
                    break;
                }
            }

            return result;
        }
    }
}
