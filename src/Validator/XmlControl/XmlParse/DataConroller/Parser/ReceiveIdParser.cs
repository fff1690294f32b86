/*
 * Fills one ReceiverIdDto with ReceiverId and ReceiverIdentifierName by passing two Pattern.Data
 * string descriptors, in that order, to the inherited SetMember. ReceiveParser creates an instance
 * of this parser and uses it for each item of ReceiverIdDtoList. A nonzero result stops the loop
 * and is returned.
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
    /// 受信者識別子パースクラス
    /// </summary>
    internal class ReceiveIdParser : XMLParserBase
    {
        #region ログ

        //ログ
        protected static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ReceiveIdParser(XPathConfig config) : base(config)
        {
        }

        /// <summary>
        /// XMLデータをパースする
        /// </summary>
        /// <returns>0：成功、1：失敗</returns>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            // Remains 0 only while every SetMember call succeeds.
            int ret = 0;

            // インプットモデル変換
            ReceiverIdDto targetModel = (ReceiverIdDto)model;

            // The descriptor order decides what survives a failure: if ReceiverId fails,
            // ReceiverIdentifierName is left unparsed.
            List<DataTypeInformationModel> xDList = new List<DataTypeInformationModel>();
            // ReceiverId
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "ReceiverIdDto_ReceiverId",
                NullFlavorKey = string.Empty,
                MemberName = nameof(ReceiverIdDto.ReceiverId),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });
            // ReceiverIdentifierName
            xDList.Add(new DataTypeInformationModel
            {
                ValueKey = "ReceiverIdDto_ReceiverIdentifierName",
                NullFlavorKey = string.Empty,
                MemberName = nameof(ReceiverIdDto.ReceiverIdentifierName),
                DataPattern = DataTypeInformationModel.Pattern.Data,
                DataType = typeof(StringDataTemplate)
            });


            // Template/Xpathから値を取得してオブジェクトに設定
            foreach (DataTypeInformationModel dataTypeInfoMd in xDList)
            {
                // The model is passed untyped; the ReceiverIdDto cast above throws
                // InvalidCastException first on any other DTO type.
                ret = SetMember(dataTypeInfoMd, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != 0)
                {
                    // Ends the loop at the first nonzero code.
                    break;
                }
            }

            // 0 after both descriptors succeed; otherwise the failing code.
            return ret;
        }
    }
}
