/*
 * Fills a ReceiverDto's ReceiverIdDtoList through one StructList descriptor with LoopType ILoop,
 * giving each list item to a ReceiveIdParser. That child parser is created once in the constructor
 * with the same XPathConfig and kept in a getter-only property. The SetMember result is returned
 * directly, so a failure while parsing the list is reported to the caller.
 */
using log4net;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using lanvaRen.Validator.XmlControl.Config;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Model;

namespace lanvaRen.Validator.XmlControl.XmlParse.DataConroller.Parser
{
    /// <summary>
    /// 受信者パースクラス
    /// </summary>
    internal class ReceiveParser : XMLParserBase
    {

        #region ログ

        //ログ
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region 内部プロパティ

        /// <summary>
        /// 受信者識別子パーサ
        /// </summary>
        private ReceiveIdParser ReceiveIdParser { get; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReceiveParser(XPathConfig config) : base(config)
        {
            // The property can only be set here, so every ParseDocument call on this instance
            // reuses this same child parser.
            ReceiveIdParser = new ReceiveIdParser(config);
        }

        /// <summary>
        /// XMLデータをパースする
        /// </summary>
        /// <returns>0：成功、1：失敗</returns>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            // Takes the code from the single SetMember call below.
            int ret = 0;

            // DataType is ReceiverIdDto, the type ReceiveIdParser casts each item to.
            // NullFlavorKey is left unset, as in the other StructList descriptors.
            List<DataTypeInformationModel> xDataList = new List<DataTypeInformationModel>();
            // 受信者
            xDataList.Add(new DataTypeInformationModel
            {
                ValueKey = "ReceiverDto_ReceiverIdDtoList",
                MemberName = nameof(ReceiverDto.ReceiverIdDtoList),
                DataPattern = DataTypeInformationModel.Pattern.StructList,
                LoopType = DataTypeInformationModel.LoopItem.ILoop,
                DataType = typeof(ReceiverIdDto),
                XMLParser = ReceiveIdParser
            });

            // Template/Xpathから値を取得してオブジェクトに設定
            foreach (DataTypeInformationModel dataTypeInfoMd in xDataList)
            {
                // Passes the base-typed model straight through; this method has no cast to
                // ReceiverDto of its own.
                ret = SetMember(dataTypeInfoMd, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != 0)
                {
                    // With only one descriptor, breaking changes nothing beyond ending the loop.
                    break;
                }
            }

            // 0 on success; otherwise the code SetMember reported for the list.
            return ret;
        }
    }
}
