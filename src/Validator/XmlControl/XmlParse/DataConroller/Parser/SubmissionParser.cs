/*
 * Fills a SubmissionDto with five string members first, then a list of reviews and a single
 * application, each handled by its own child parser. The entries are DataTypeInformationModel
 * descriptions walked in order through the inherited SetMember. The review list is a JLoop
 * StructList whose elements are ReviewDto, and the application is a Struct entry for
 * ApplicationDto. Because ReviewParser owns ingredient and product-category parsers, building this
 * class builds that whole chain of parsers once. The first non-zero result ends the walk and is
 * returned.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.Extend.XmlDocumentExt;
using lanvaRen.Validator.XmlControl.XmlData.DataTemplate;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model;
using log4net;
using System.Xml.Schema;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser
{
    internal class SubmissionParser
        : XMLParserBase
    {
        /// <summary>
        /// Logger named after SubmissionParser and passed to every SetMember call.
        /// </summary>
        protected static readonly ILog Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created in the constructor from the same config and shared by every ParseDocument call
        /// on this instance.
        /// </summary>
        protected ReviewParser _reviewParser;
        protected ApplicationParser _applicationParser;
        public SubmissionParser(XPathConfig config) : base(config)
        {
            _reviewParser = new ReviewParser(config);
            _applicationParser = new ApplicationParser(config);
        }

        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            int result = 0;
            // The cast throws InvalidCastException unless model is a SubmissionDto.
            SubmissionDto dto = (SubmissionDto)model;
            // Struct and StructList entries leave NullFlavorKey unset and name their parser in
            // XMLParser instead. Data entries set NullFlavorKey to an empty string and DataType to
            // StringDataTemplate.
            foreach (var item in new List<DataTypeInformationModel>()
            {
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionDto_SubmissionId",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionDto.SubmissionId),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionDto_SubmissionIdExtention",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionDto.SubmissionIdExtention),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionDto_SubmissionCode",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionDto.SubmissionCode),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionDto_SubmissionCodeOid",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionDto.SubmissionCodeOid),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionDto_SequenceNumber",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(SubmissionDto.SequenceNumber),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionDto_ReviewList",
                    MemberName = nameof(SubmissionDto.ReviewList),
                    DataPattern = DataTypeInformationModel.Pattern.StructList,
                    LoopType = DataTypeInformationModel.LoopItem.JLoop,
                    DataType = typeof(ReviewDto),
                    XMLParser = _reviewParser
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "SubmissionDto_ApplicationDto",
                    MemberName = nameof(SubmissionDto.ApplicationDto),
                    DataPattern = DataTypeInformationModel.Pattern.Struct,
                    DataType = typeof(ApplicationDto),
                    XMLParser = _applicationParser
                },
            })
            {
                // Example: if SubmissionCode gives a non-zero result, SubmissionCodeOid,
                // SequenceNumber, ReviewList and ApplicationDto are skipped and that result is
                // returned.
                result = SetMember(item, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (result != 0)
                {
                    break;
                }
            }
            // 0 here means every entry returned 0.
            return result;
        }
    }
}
