/*
 * Holds constants shared by the check rules, plus lookup tables keyed by codes. Nine check
 * function types map to stage numbers 1 to 7, with NoneData, DataElement and LogicalAlone all at
 * stage 3, and HonFuncName gives those three the same display name. Submission unit codes map to
 * lifecycle numbers, and PDFFuncType holds a single entry. Static readonly fields take their
 * values from other constant classes when the type is initialized. Each dictionary initializer
 * needs distinct keys, or type initialization throws. The separator exists as both a string and a
 * char, for APIs that take either.
 */
using System.Collections.Generic;
using lanvaRen.Common.Constants;
using CV = lanvaRen.Common.Constants.CV;

namespace lanvaRen.Validator.ValidateControl
{
    /// <summary>
    /// チェック仕様の定義
    /// </summary>
    public static class CheckDefine
    {
        /// <summary>
        /// キーワードチェック上のデフォルト値（CV完全一致）
        /// </summary>
        public const string CodePerfectMatch = "Yes";

        /// <summary>
        /// キーワードチェック上のデフォルト値（CV部分一致）
        /// </summary>
        public const string CodePartialMatch = "No";

        /// <summary>
        /// 初版
        /// </summary>
        public const string Shoban = "1";

        /// <summary>
        /// 改訂
        /// </summary>
        public const string Kaitei = "2";

        /// <summary>
        /// 申請
        /// </summary>
        public const string ShinseiLifeCycle = "jp_ctd";

        /// <summary>
        /// 回答
        /// </summary>
        public const string KaitouLifeCycle = "jp_response";

        /// <summary>
        /// 文字列区切り文字
        /// </summary>
        public const string CommaSeparator = ",";

        /// <summary>
        /// 文字列区切り文字（char）
        /// </summary>
        public const char SeparaterComma = ',';

        /// <summary>
        /// ルール検索条件：マージ対象の提出単位数
        /// </summary>
        public const int RuleSearchCondition2 = 2;

        /// <summary>
        /// 提出単位情報XMLファイル名
        /// </summary>
        public const string XmlFileName = "submissionunit.xml";

        /// <summary>
        /// CoUのActive情報ユニークキー
        /// </summary>
        public static readonly string CouStatusActive = CV.IchContextOfUseStatus.Codes.Active;

        /// <summary>
        /// CoUのSuspended情報ユニークキー
        /// </summary>
        public static readonly string CouStatusSuspended = CV.IchContextOfUseStatus.Codes.Suspended;

        /// <summary>
        /// Keyword_Code_ListTypeのCV放棄ユニークキー
        /// </summary>
        public static readonly string KeywordCodeListTypeCv = KeywordCodeListType.CV.ToString();

        /// <summary>
        /// Keyword_Code_ListTypeのKeywordDefine放棄ユニークキー
        /// </summary>
        public static readonly string KeywordCodeListTypeKeyDef = KeywordCodeListType.KeywordDefinition.ToString();

        /// <summary>
        /// Hon機能区分線図
        /// </summary>
        public static readonly Dictionary<string, int> HonFuncType = new Dictionary<string, int>
        {
            { CheckFuncType.ComponentIndepend, 1}, { CheckFuncType.XmlParse, 2 }, { CheckFuncType.NoneData, 3 }, { CheckFuncType.DataElement, 3 }, { CheckFuncType.LogicalAlone, 3 }, { CheckFuncType.ComponentPath, 4 }, { CheckFuncType.ComponentAlone, 5 }, { CheckFuncType.LogicalLifeCycle, 6 }, { CheckFuncType.ComponentLifeCycle, 7 }
        };

        /// <summary>
        /// 本チェック機能区分
        /// </summary>
        public static readonly Dictionary<string, string> HonFuncName = new Dictionary<string, string>
        {
            { CheckFuncType.ComponentIndepend, "構成要素チェック（独立）" }, { CheckFuncType.XmlParse, "XMLパース" }, { CheckFuncType.NoneData, "メッセージに対するチェック(単独)" }, { CheckFuncType.DataElement, "メッセージに対するチェック(単独)" }, { CheckFuncType.LogicalAlone, "メッセージに対するチェック(単独)" }, { CheckFuncType.ComponentPath, "構成要素チェック（パス）" }, { CheckFuncType.ComponentAlone, "構成要素チェック（単独）" }, { CheckFuncType.LogicalLifeCycle, "ロジカルチェック（ライフサイクル）" }, { CheckFuncType.ComponentLifeCycle, "構成要素チェック（ライフサイクル）" }
        };

        /// <summary>
        /// PDF機能区分
        /// </summary>
        public static readonly Dictionary<string, int> PDFFuncType = new Dictionary<string, int>
        {
            { "54", 5 }
        };

        /// <summary>
        /// ライフサイクル情報
        /// </summary>
        public static readonly Dictionary<string, int> LifeCycle = new Dictionary<string, int>
        {
            { CV.JpSubmissionUnit.Codes.JpOther, SubmissionUnitCode.OTHER },
            { CV.JpSubmissionUnit.Codes.JpCtd, SubmissionUnitCode.CTD },
            { CV.JpSubmissionUnit.Codes.JpResponse, SubmissionUnitCode.RESPONSE }
        };

        /// <summary>
        /// ライフサイクル情報取得
        /// </summary>
        /// <param name="submissionUnitCode">提出・受付単位コード</param>
        /// <returns>ライフサイクル情報</returns>
        public static string GetLifeCycleValue(string submissionUnitCode)
        {
            // Indexes LifeCycle directly and formats the stored int as text. For example,
            // CV.JpSubmissionUnit.Codes.JpCtd returns SubmissionUnitCode.CTD as a string. Any code
            // other than the three keys throws KeyNotFoundException, and a null code throws
            // ArgumentNullException, instead of returning a default.
            return LifeCycle[submissionUnitCode].ToString();
        }

        /// <summary>
        /// 本チェック機能区分名称を取得
        /// </summary>
        /// <param name="key">Xmlから取った機能区分</param>
        /// <returns>本チェック機能区分名称</returns>
        public static string GetHonFuncName(string key)
        {
            // Keys are matched with the default case-sensitive string comparer; a function type
            // missing from HonFuncName throws KeyNotFoundException, and NoneData, DataElement and
            // LogicalAlone all return the same name.
            return HonFuncName[key];
        }

        /// <summary>
        /// 外部APチェックを行うか
        /// </summary>
        public static readonly bool DoOuterAp = true;

        /// <summary>
        /// 外部APチェックを行わない
        /// </summary>
        public static readonly bool DoNotOuterAp = false;
    }
}
