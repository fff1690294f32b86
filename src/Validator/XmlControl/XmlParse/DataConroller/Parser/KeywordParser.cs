/*
 * Fills one KeywordDto; CoUParser builds an instance of this parser and hands it each item of its
 * KeywordList through a StructList descriptor. Four descriptors go to the inherited SetMember in
 * order. KeywordCode and KeywordCodeOid are Pattern.Data strings. KeywordCodeType uses
 * AlphaNumericDataTemplate and KeywordCodeListType uses NumericDataTemplate, both with
 * Pattern.None. The first nonzero result ends the loop and is returned.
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
    /// 変更理由カテゴリパースクラス
    /// </summary>
    internal class KeywordParser : XMLParserBase
    {
        #region ログ

        //ログ
        protected static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public KeywordParser(XPathConfig config) : base(config)
        {
        }

        /// <summary>
        /// XMLデータをパースする
        /// </summary>
        /// <returns>0：成功、1：失敗</returns>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            // Starts at 0 and is overwritten by each SetMember call until one returns nonzero.
            int retValue = 0;

            // インプットモデル変換
            KeywordDto targetModel = (KeywordDto)model;

            // Unlike the string-only parsers, the last two entries pick different data templates,
            // so changing a DataType here changes which template class SetMember is given for that
            // member.
            List<DataTypeInformationModel> xDList = new List<DataTypeInformationModel>();
            // KeywordCode
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "KeywordDto_KeywordCode",
                NullFlavorKey = string.Empty,
                MemberName = nameof(KeywordDto.KeywordCode),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });

            // KeywordCodeOid
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "KeywordDto_KeywordCodeOid",
                NullFlavorKey = string.Empty,
                MemberName = nameof(KeywordDto.KeywordCodeOid),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });

            // KeywordCodeType
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "KeywordDto_KeywordCodeType",
                NullFlavorKey = string.Empty,
                MemberName = nameof(KeywordDto.KeywordCodeType),
                DataPattern = DataTypeInformationModel.Pattern.None,
                DataType = typeof(AlphaNumericDataTemplate)
            });

            // KeywordCodeListType
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "KeywordDto_KeywordCodeListType",
                NullFlavorKey = string.Empty,
                MemberName = nameof(KeywordDto.KeywordCodeListType),
                DataPattern = DataTypeInformationModel.Pattern.None,
                DataType = typeof(NumericDataTemplate)
            });


            // Template/Xpathから値を取得してオブジェクトに設定
            foreach (DataTypeInformationModel dataTypeInfoMd in xDList)
            {
                // Each call gets the untyped model, both navigator and namespace-manager pairs and
                // this class's logger.
                retValue = SetMember(dataTypeInfoMd, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (retValue != 0)
                {
                    // A failure on KeywordCodeOid, for example, means the two Pattern.None members
                    // are never parsed.
                    break;
                }
            }

            // 0 only after all four descriptors succeed.
            return retValue;
        }

    }

}
