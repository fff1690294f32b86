/*
 * Fills an IngredientDto's Name, Code and CodeSystemOid by passing three string descriptors, in
 * that order, to the inherited SetMember. Each descriptor names its target member through nameof
 * and uses Pattern.Data with StringDataTemplate and an empty NullFlavorKey. The loop ends at the
 * first nonzero SetMember result and returns it, so 0 comes back only when all three succeed.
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
    /// 適用成分パースクラス
    /// </summary>
    internal class IngredientParser : XMLParserBase
    {
        #region ログ

        //ログ
        protected static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public IngredientParser(XPathConfig config) : base(config)
        {
        }

        /// <summary>
        /// XMLデータをパースする
        /// </summary>
        /// <returns>0：成功、1：失敗</returns>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            // Overwritten on each iteration, so it ends either as 0 or as the first failure code.
            int ret = 0;

            // インプットモデル変換
            IngredientDto targetModel = (IngredientDto)model;

            // Built fresh on each call. Order matters because the loop stops on failure: a failure
            // on Code, for example, leaves CodeSystemOid unparsed.
            List<DataTypeInformationModel> xDList = new List<DataTypeInformationModel>();
            // Name
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "IngredientDto_Name",
                NullFlavorKey = string.Empty,
                MemberName = nameof(IngredientDto.Name),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });
            // Code
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "IngredientDto_Code",
                NullFlavorKey = string.Empty,
                MemberName = nameof(IngredientDto.Code),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });
            // CodeSystemOid
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "IngredientDto_CodeSystemOid",
                NullFlavorKey = string.Empty,
                MemberName = nameof(IngredientDto.CodeSystemOid),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });
            // Template/Xpathから値を取得してオブジェクトに設定
            foreach (DataTypeInformationModel dataTypeInfoMd in xDList)
            {
                // The model goes in as its base type. If a different DTO type was supplied, the
                // cast above has already thrown InvalidCastException.
                ret = SetMember(dataTypeInfoMd, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != 0)
                {
                    // Later descriptors are skipped, and the failing code is kept for the return.
                    break;
                }
            }

            // 0 after all three descriptors succeed; otherwise the first nonzero code.
            return ret;
        }
    }
}
