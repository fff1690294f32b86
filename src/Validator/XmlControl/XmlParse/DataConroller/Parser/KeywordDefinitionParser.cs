/*
 * Fills a KeywordDefinitionDto with seven string members: the definition type and its OID, the
 * code with its OID and status, and the display name with its update mode. Each member has a
 * Pattern.Data descriptor with StringDataTemplate and an empty NullFlavorKey. The descriptors go
 * in table order to the inherited SetMember, which receives both navigator and namespace-manager
 * pairs. The first nonzero result ends the loop and becomes the return value.
 */
using log4net;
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
    /// 変更理由定義情報をパースするクラス
    /// </summary>
    internal class KeywordDefinitionParser : XMLParserBase
    {
        #region ログ

        //ログ
        protected static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeywordDefinitionParser(XPathConfig config) : base(config)
        {
        }
        #endregion

        #region メソッド

        /// <summary>
        /// XMLデータをパースする
        /// </summary>
        /// <returns>0：成功、1：失敗</returns>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            // Holds 0 until a SetMember call reports a nonzero code, which is then kept.
            int ret = 0;

            // The cast throws InvalidCastException before any parsing if the caller passes a model
            // that is not a KeywordDefinitionDto.
            KeywordDefinitionDto targetModel = (KeywordDefinitionDto)model;   

            // The inline array is rebuilt on each call. MemberName uses nameof, so property
            // renames carry over, but each ValueKey string must stay in step with its member by
            // hand. Adding a field means adding a row here in the position where it should be
            // parsed.
            foreach (DataTypeInformationModel dataTypeInformationModel in new DataTypeInformationModel[]
            {
                new DataTypeInformationModel(){ValueKey = "KeywordDefinitionDto_KeywordDefinitionType", NullFlavorKey = string.Empty, MemberName = nameof(KeywordDefinitionDto.KeywordDefinitionType), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "KeywordDefinitionDto_KeywordDefinitionTypeOid", NullFlavorKey = string.Empty, MemberName = nameof(KeywordDefinitionDto.KeywordDefinitionTypeOid), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "KeywordDefinitionDto_KeywordDefinitionCode", NullFlavorKey = string.Empty, MemberName = nameof(KeywordDefinitionDto.KeywordDefinitionCode), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "KeywordDefinitionDto_KeywordDefinitionCodeOid", NullFlavorKey = string.Empty, MemberName = nameof(KeywordDefinitionDto.KeywordDefinitionCodeOid), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "KeywordDefinitionDto_KeywordDefinitionCodeStatus", NullFlavorKey = string.Empty, MemberName = nameof(KeywordDefinitionDto.KeywordDefinitionCodeStatus), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "KeywordDefinitionDto_DisplayName", NullFlavorKey = string.Empty, MemberName = nameof(KeywordDefinitionDto.DisplayName), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "KeywordDefinitionDto_DisplayNameUpdateMode", NullFlavorKey = string.Empty, MemberName = nameof(KeywordDefinitionDto.DisplayNameUpdateMode), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
            })
            {
                // The untyped model and this class's logger are passed on together with the
                // descriptor.
                ret = SetMember(dataTypeInformationModel, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != 0)
                {
                    // Stops at the first failure. For example, a failure on the third entry,
                    // KeywordDefinitionCode, leaves its OID, status, display name and update mode
                    // unparsed.
                    break;
                }
            }

            // 0 means all seven members went through SetMember without error.
            return ret;
        }

        #endregion
    }
}
