/*
 * Fills a ReviewDto with three string members, then two lists built by child parsers, then the
 * status code. Each member is described by a DataTypeInformationModel and passed to the inherited
 * SetMember in list order. The ingredient and product-category entries are KLoop StructList
 * entries that name IngredientDto and ProductCategoryDto and the parser to run for each element.
 * The first non-zero SetMember result stops the walk and becomes the return value.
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
    internal class ReviewParser
        : XMLParserBase
    {
        /// <summary>
        /// Logger named after ReviewParser; it is passed to every SetMember call below.
        /// </summary>
        protected static readonly ILog Logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The child parsers are built once per ReviewParser from the same config and reused for
        /// every review it parses; the list entries only hold references to them.
        /// </summary>
        protected IngredientParser _ingredientParser;
        protected ProductCategoryParser _productCategoryParser;
        public ReviewParser(XPathConfig config) : base(config)
        {
            _ingredientParser = new IngredientParser(config);
            _productCategoryParser = new ProductCategoryParser(config);

        }

        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            int result = 0;
            // The cast throws InvalidCastException unless model is a ReviewDto.
            ReviewDto dto = (ReviewDto)model;
            // Entry order sets the order SetMember runs in, so if an earlier entry fails, later
            // members such as StatusCode stay unset. StructList entries set no NullFlavorKey, so
            // it stays null there, while Data entries set it to an empty string.
            foreach (var item in new List<DataTypeInformationModel>()
            {
                new DataTypeInformationModel()
                {
                    ValueKey = "ReviewDto_ReviewId",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(ReviewDto.ReviewId),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "ReviewDto_ProductName",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(ReviewDto.ProductName),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "ReviewDto_SponsorOrganizationName",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(ReviewDto.SponsorOrganizationName),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "ReviewDto_IngredientList",
                    MemberName = nameof(ReviewDto.IngredientList),
                    DataPattern = DataTypeInformationModel.Pattern.StructList,
                    LoopType = DataTypeInformationModel.LoopItem.KLoop,
                    DataType = typeof(IngredientDto),
                    XMLParser = _ingredientParser
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "ReviewDto_ProductCategoryList",
                    MemberName = nameof(ReviewDto.ProductCategoryList),
                    DataPattern = DataTypeInformationModel.Pattern.StructList,
                    LoopType = DataTypeInformationModel.LoopItem.KLoop,
                    DataType = typeof(ProductCategoryDto),
                    XMLParser = _productCategoryParser
                },
                new DataTypeInformationModel()
                {
                    ValueKey = "ReviewDto_StatusCode",
                    NullFlavorKey = string.Empty,
                    MemberName = nameof(ReviewDto.StatusCode),
                    DataPattern = DataTypeInformationModel.Pattern.Data,
                    DataType = typeof(StringDataTemplate)
                },
            })
            {
                // Example: if the IngredientList entry returns a non-zero value,
                // ProductCategoryList and StatusCode are never processed and ParseDocument returns
                // that value.
                result = SetMember(item, model, xNavi, xMng, xNaviWVali, xMngWVali,Logger);
                if (result != 0)
                {
                    break;
                }
            }
            return result;
        }
    }
}
