/*
 * Fills a CoUDto by passing a fixed table of field descriptors, one at a time, to the inherited
 * SetMember. Eight descriptors are string fields with Pattern.Data and four are string fields with
 * Pattern.None. The other two are struct lists whose repeated items go to child parsers:
 * KeywordParser for KeywordList and RelatedCoUParser for RelatedCoUList. Both child parsers are
 * built once in the constructor from the same XPathConfig and reused on every ParseDocument call.
 * Parsing stops at the first nonzero result, and that result is returned.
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
    /// 状態情報をパースするクラス
    /// </summary>
    internal class CoUParser : XMLParserBase
    {
        #region ログ

        //ログ
        protected static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region メンバ変数

        // 変更理由カテゴリ
        protected KeywordParser _keywordParser;
        // 変更理由
        protected RelatedCoUParser _relatedCoUParser;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CoUParser(XPathConfig config) : base(config)
        {
            // 変更理由カテゴリ
            _keywordParser = new KeywordParser(config);
            // 変更理由
            _relatedCoUParser = new RelatedCoUParser(config);
        }
        #endregion

        #region メソッド

        /// <summary>
        /// XMLデータをパースする
        /// </summary>
        /// <returns>0：成功、1：失敗</returns>
        public override int ParseDocument(ModelBase model, XPathNavigator xNavi, XmlNamespaceManager xMng, XPathNavigator xNaviWVali, XmlNamespaceManager xMngWVali)
        {
            // Stays 0 only if every SetMember call below returns 0; otherwise it ends holding the
            // first nonzero code.
            int ret = 0;

            // The explicit cast throws InvalidCastException when any other ModelBase subtype is
            // passed, so a wrong DTO fails here before any member is filled; the descriptors
            // themselves work on the untyped model.
            CoUDto targetModel = (CoUDto)model;

            // MemberName comes from nameof, so renaming a CoUDto property updates it, but the
            // ValueKey strings must be edited by hand. The two StructList entries leave
            // NullFlavorKey unset, use LoopType KLoop, carry their child parser in XMLParser, and
            // use DataType for the list's element type instead of a template. The array is rebuilt
            // on each call, and its order is the order in which members are filled.
            foreach (DataTypeInformationModel dataTypeInformationModel in new DataTypeInformationModel[]
            {
                new DataTypeInformationModel(){ValueKey = "CoUDto_CoUId", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.CoUId), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "CoUDto_CoUCode", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.CoUCode), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "CoUDto_CoUCodeOid", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.CoUCodeOid), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "CoUDto_CoUStatus", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.CoUStatus), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "CoUDto_CoUOriginalText", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.CoUOriginalText), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "CoUDto_PriorityNumber", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.PriorityNumber), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "CoUDto_UpdateMode", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.UpdateMode), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "CoUDto_ReferenceId", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.ReferenceId), DataPattern = DataTypeInformationModel.Pattern.Data, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "CoUDto_KeywordList", MemberName = nameof(CoUDto.KeywordList), DataPattern = DataTypeInformationModel.Pattern.StructList, LoopType = DataTypeInformationModel.LoopItem.KLoop, DataType = typeof(KeywordDto), XMLParser = _keywordParser},
                new DataTypeInformationModel(){ValueKey = "CoUDto_RelatedCoUList", MemberName = nameof(CoUDto.RelatedCoUList), DataPattern = DataTypeInformationModel.Pattern.StructList, LoopType = DataTypeInformationModel.LoopItem.KLoop, DataType = typeof(RelatedCoUDto), XMLParser = _relatedCoUParser},
                new DataTypeInformationModel(){ValueKey = "CoUDto_ContextGroupId", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.ContextGroupId), DataPattern = DataTypeInformationModel.Pattern.None, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "DocumentReuse_I", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.DocumentReuse_I), DataPattern = DataTypeInformationModel.Pattern.None, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "DocumentReuse_O", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.DocumentReuse_O), DataPattern = DataTypeInformationModel.Pattern.None, DataType = typeof(StringDataTemplate)},
                new DataTypeInformationModel(){ValueKey = "StudyDataFlg", NullFlavorKey = string.Empty, MemberName = nameof(CoUDto.StudyDataFlg), DataPattern = DataTypeInformationModel.Pattern.None, DataType = typeof(StringDataTemplate)},
            })
            {
                // Every descriptor receives the same two navigator and namespace-manager pairs
                // plus this class's logger, which is named after CoUParser because the static
                // initializer's declaring type is this class.
                ret = SetMember(dataTypeInformationModel, model, xNavi, xMng, xNaviWVali, xMngWVali, Logger);
                if (ret != 0)
                {
                    // Breaking leaves later members unset. For example, a failure on
                    // CoUDto_CoUStatus, the fourth entry, means PriorityNumber, both lists and the
                    // trailing flags are never parsed.
                    break;
                }
            }

            // 0 means all fourteen descriptors were processed; any other value is the code from
            // the descriptor that stopped the loop.
            return ret;
        }

        #endregion
    }
}
