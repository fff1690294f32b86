/*
 * Collects the names and values shared by code that writes and reads the lifecycle-analysis XML:
 * its two file names, the operation keywords, enums for document type, keyword display format and
 * update status, and the element and attribute names. The XML names are const, so their values are
 * compiled into each calling assembly and a change needs those callers rebuilt; the file names and
 * operation keywords are static fields read at run time. Attribute names come in families that
 * differ only by suffix, such as UpdateMode and UpdateModeContinue, so every lookup must use the
 * exact constant.
 */
namespace lanvaRen.Common.Constants
{
    public static class MiddleXmlCreate
    {
        /// <summary>
        /// gateway-proxyのデータ取込のライフサイクル解析結果XMLのファイル名。
        /// </summary>
        public static string MERGE_XML_FILENAME = "merge_original.xml";

        /// <summary>
        /// gateway-proxyのデータ取込のライフサイクル解析結果XMLの差分番号紐づきファイル名。
        /// </summary>
        public static string DIFF_XML_FILENAME = "diff_original.xml";

        /// <summary>
        /// オリジナル申請の操作：新規
        /// </summary>
        public static string OPERATION_NEW = "new";
        /// <summary>
        /// オリジナル申請の操作：置換
        /// </summary>
        public static string OPERATION_REPLACE = "replace";
        /// <summary>
        /// オリジナル申請の操作：削除
        /// </summary>
        public static string OPERATION_DELETE = "delete";

        /// <summary>
        /// オリジナル申請の操作：再利用
        /// </summary>
        public static string REUSE = "reuse";

        /// <summary>
        /// 資料区分。
        /// </summary>
        public enum DOCUMENT_TYPE
        {
            /// <summary>
            /// Values are explicit, so reordering or adding members leaves each existing number
            /// unchanged.
            /// </summary>
            PDF_DOCUMENT = 0,
            PDF_STUDY_DATA = 1,
            NO_PDF_STUDY_DATA = 2,
            NO_PDF_DOCUMENT = 3,
        }

        /// <summary>
        /// [Scope共通] キーワード表示形式。
        /// ※Contexts_ja.xmlより取得）
        /// </summary>
        public enum KEYWORD_DISPLAY_FORMAT
        {
            /// <summary>
            /// CTD(左)：キーワード(右)
            /// </summary>
            CTD_BESIDE = 1,
            /// <summary>
            /// 従来の単一ノード配置
            /// </summary>
            SINGLE_NODE_DEPLOYMENT = 2,
            /// <summary>
            /// CTD(左)：キーワード(右) + 従来の単一ノード配置はしない
            /// </summary>
            SINGLE_NODE_NO_DEPLOYMENT = 3,
            /// <summary>
            /// キーワード(左)：CTD(右)
            /// </summary>
            KEYWORD_BESIDE = 4,
        }

        /// <summary>
        /// 更新状態
        /// </summary>
        public enum UPDATE_STATUS
        {
            /// <summary>
            /// 置換
            /// </summary>
            NO_CONTINUE = 0,

            /// <summary>
            /// 追記
            /// </summary>
            CONTINUE = 1
        }

        /// <summary>
        /// contextGroupのパラメータ。
        /// </summary>
        public const string ELEM_CONTEXT_GROUP = "contextGroup";
        public const string ATTR_CONTEXT_GROUP_ID = "contextGroupId";

        /// <summary>
        /// キーワード情報のパラメータ。
        /// </summary>
        public const string ELEM_KEYWORDS = "keywords";
        public const string ELEM_KEYWORD = "keyword";
        /// <summary>
        /// A keyword's code and its code system travel as two attributes; the same code string,
        /// such as 'jp_other', appears in more than one code list, so the code alone does not say
        /// which list it belongs to.
        /// </summary>
        public const string ATTR_CONTEXT_OF_USE_REFERENCED_BY_KEYWORD_CODE = "contextOfUseReferencedByKeywordCode";
        public const string ATTR_CONTEXT_OF_USE_REFERENCED_BY_KEYWORD_CODE_SYSTEM = "contextOfUseReferencedByKeywordCodeSystem";
        public const string ATTR_DISPLAY_NAME = "displayName";
        /// <summary>
        /// Each updatable value has an UpdateMode attribute and a separate Continue attribute; the
        /// two names share their whole prefix, so a prefix match would hit both.
        /// </summary>
        public const string ATTR_CONTEXT_OF_USE_REFERENCED_BY_KEYWORD_DEFINITION_STATUS_CODE_UPDATE_MODE = "contextOfUseReferencedByKeywordDefinitionStatuscodeUpdateMode";
        public const string ATTR_CONTEXT_OF_USE_REFERENCED_BY_KEYWORD_DEFINITION_STATUS_CODE_UPDATE_MODE_CONTINUE = "contextOfUseReferencedByKeywordDefinitionStatuscodeUpdateModeContinue";
        public const string ATTR_KEYWORD_TYPE = "keywordType";
        /// <summary>
        /// Display format attribute; the KEYWORD_DISPLAY_FORMAT enum above defines values 1 to 4.
        /// </summary>
        public const string ATTR_KEYWORD_DISPLAY_FORMAT = "keywordDisplayFormat";
        public const string ATTR_KEYWORD_DISPLAY_LEVEL = "keywordDisplayLevel";
        /// <summary>
        /// Separate flags for display formats 5 and 6, which the KEYWORD_DISPLAY_FORMAT enum does
        /// not define.
        /// </summary>
        public const string ATTR_IS_DISPLAY_FORMAT_5 = "isDisplayFormat5";
        public const string ATTR_IS_DISPLAY_FORMAT_6 = "isDisplayFormat6";
        /// <summary>
        /// 資料情報のパラメータ。
        /// </summary>
        public const string ELEM_DOCUMTENTS = "documents";
        /// <summary>
        /// Element values are 'documents' and 'document'; the identifiers are spelled as they stand
        /// and must be referenced that way.
        /// </summary>
        public const string ELEM_DOCUMTENT = "document";
        /// <summary>
        /// Only the attribute name; the OPERATION_* fields above hold separate string values.
        /// </summary>
        public const string ATTR_OPERATION = "operation";
        public const string ATTR_OPERATION_CONTINUE = "operationContinue";
        /// <summary>
        /// Priority number value and its update-mode pair follow the same value, UpdateMode and
        /// Continue pattern as the keyword attributes.
        /// </summary>
        public const string ATTR_PRIORITY_NUMBER_VALUE = "priorityNumberValue";
        public const string ATTR_PRIORITY_NUMBER_UPDATE_MODE = "priorityNumberUpdateMode";
        public const string ATTR_PRIORITY_NUMBER_UPDATE_MODE_CONTINUE = "priorityNumberUpdateModeContinue";
        public const string ATTR_CONTEXT_OF_USE_ID_ROOT = "contextOfUseIdRoot";
        public const string ATTR_CONTEXT_OF_USE_CODE_CODE = "contextOfUseCodeCode";
        public const string ATTR_CONTEXT_OF_USE_CODE_CODE_SYSTEM = "contextOfUseCodeCodeSystem";
        public const string ATTR_CONTEXT_OF_USE_STATUS_CODE_CODE = "contextOfUseStatusCodeCode";
        public const string ATTR_CONTEXT_OF_USE_DERIVED_FROM_DOCUMENT_REFERENCE_ID_ROOT = "contextOfUseDerivedFromDocumentreferenceIdRoot";
        public const string ATTR_DOCUMENT_ID_ROOT = "documentIdRoot";
        public const string ATTR_DOCUMENT_TITLE_UPDATE_MODE = "documentTitleUpdateMode";
        public const string ATTR_DOCUMENT_TITLE_UPDATE_MODE_CONTINUE = "documentTitleUpdateModeContinue";
        /// <summary>
        /// The integrity check value and its algorithm are separate attributes.
        /// </summary>
        public const string ATTR_DOCUMENT_TEXT_INTEGRITY_CHECK_ALGORITHM = "documentTextIntegrityCheckAlgorithm";
        public const string ATTR_DOCUMENT_TEXT_CHARSET = "documentTextCharset";
        public const string ATTR_DOCUMENT_TEXT_INTEGRITY_CHECK = "documentTextIntegrityCheck";
        public const string ATTR_DOCUMENT_TEXT_REFERENCE_VALUE = "documentTextReferenceValue";
        public const string ATTR_DOCUMENT_TEXT_THUMBNAIL_VALUE = "documentTextThumbnailValue";
        public const string ATTR_DOCUMENT_TEXT_DESCRIPTION_VALUE = "documentTextDescriptionValue";
        /// <summary>
        /// Document type attribute; the DOCUMENT_TYPE enum above has four numbered members.
        /// </summary>
        public const string ATTR_DOCUMENT_TYPE = "documentType";
        /// <summary>
        /// Reuse flags for the document and for its file are separate attributes; REUSE above is a
        /// different, standalone value.
        /// </summary>
        public const string ATTR_DOCUMENT_REUSE = "documentReuse";
        public const string ATTR_FILE_REUSE = "fileReuse";

        /// <summary>
        /// Same string as ATTR_TITLE below; one names an element, the other an attribute.
        /// </summary>
        public const string ELEM_TITLE = "title";
        public const string ATTR_CONTEXT_OF_USE_CODE_ORIGINAL_TEXT_VALUE = "contextOfUseCodeOriginalTextValue";
        public const string ATTR_DOCUMENT_TITLE_VALUE = "documentTitleValue";

        /// <summary>
        /// Related context-of-use element; the before and after variants below name separate
        /// elements.
        /// </summary>
        public const string ELEM_RELATED_COU = "relatedCoU";
        public const string ELEM_BEFORE_RELATED_COU = "beforeRelatedCoU";
        public const string ELEM_AFTER_RELATED_COU = "afterRelatedCoU";
        /// <summary>
        /// Related document element, with its id and title attributes below.
        /// </summary>
        public const string ELEM_RELATED_DOCUMENT = "relatedDocument";
        public const string ATTR_RELATED_DOCUMENT_ID = "relatedDocumentId";
        public const string ATTR_RELATED_DOCUMENT_TITLE = "relatedDocumentTitle";

        /// <summary>
        /// A value, not a name: the single letter 'R', compared case-sensitively.
        /// </summary>
        public const string ATTR_VALUE_UPDATED = "R";

        /// <summary>
        /// ectdノード。
        /// </summary>
        public const string ELEM_ECTD = "ectd";

        /// <summary>
        /// ctdHeadlineノード。
        /// </summary>
        public const string ELEM_CTD_HEADLINE = "ctdHeadline";

        /// <summary>
        /// title属性。
        /// </summary>
        public const string ATTR_TITLE = "title";

        /// <summary>
        /// sectionNumber属性。
        /// </summary>
        public const string ATTR_SECTION_NUMBER = "sectionNumber";

        /// <summary>
        /// code属性。
        /// </summary>
        public const string ATTR_CODE = "code";

        /// <summary>
        /// codeSystem属性。
        /// </summary>
        public const string ATTR_CODE_SYSTEM = "codeSystem";
    }
}
