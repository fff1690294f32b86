/*
 * Fills a ProductCategoryDto's Code and CodeSystemOid by passing two Pattern.Data string
 * descriptors, in that order, to the inherited SetMember. The loop stops at the first nonzero
 * result and returns it, so 0 means both members were processed.
 */
using log4net;
using System.Collections.Generic;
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
    /// 商品分類パースクラス
    /// </summary>
    internal class ProductCategoryParser : XMLParserBase
    {
        #region ログ

        //ログ
        protected static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ProductCategoryParser(XPathConfig config) : base(config)
        {
        }

        /// <summary>
        /// XMLデータをパースする
        /// </summary>
        /// <returns>0：成功、1：失敗</returns>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            // Overwritten on each iteration and returned unchanged, so it ends as 0 or as the
            // first failure code.
            int ret = 0;

            // インプットモデル変換
            ProductCategoryDto targetModel = (ProductCategoryDto)model;

            // Built per call. If Code fails, CodeSystemOid is never parsed, because of the break
            // below.
            List<DataTypeInformationModel> xDList = new List<DataTypeInformationModel>();
            // Code
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "ProductCategoryDto_Code",
                NullFlavorKey = string.Empty,
                MemberName = nameof(ProductCategoryDto.Code),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });
            // CodeSystemOid
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "ProductCategoryDto_CodeSystemOid",
                NullFlavorKey = string.Empty,
                MemberName = nameof(ProductCategoryDto.CodeSystemOid),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });

            // Template/Xpathから値を取得してオブジェクトに設定
            foreach (DataTypeInformationModel dataTypeInfoMd in xDList)
            {
                // The cast above throws InvalidCastException first if the model is not a
                // ProductCategoryDto; SetMember itself receives the base-typed model.
                ret = SetMember(dataTypeInfoMd, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != 0)
                {
                    // No further descriptors run after a nonzero result.
                    break;
                }
            }

            // Either 0 or the code from the descriptor that failed.
            return ret;
        }
    }
}
