/*
 * Holds the tool's fixed settings as static values: the message box title, folder and file names,
 * function IDs, update groups, result codes and font colours. Bool-keyed and string-keyed
 * dictionaries turn a screen choice into its display label and into the numeric code defined in
 * Constants, and the Get… accessors read them. The folder names are relative, so
 * Path.Combine(IniPath, SetWindowName) gives setting\画面設定用.xml under the process working
 * directory. RuleUpdate uses these paths to find the live database, manual and settings file it
 * replaces, and uses the group, result and colour values to tag and show its outcome.
 */
using System.Collections.Generic;

using Constants = lanvaRen.Common.Constants;

namespace lanvaRen.Tool
{
    /// <summary>
    /// Every member is static, and static field initializers run in textual order, so the bool keys
    /// such as KenshoAll or DoPdf must stay above the dictionaries built from them. If they were
    /// moved below, both keys would still read as false when the dictionary is built, and adding
    /// the duplicate key would throw during type initialization.
    /// </summary>
    public class Define
    {
        /// <summary>メッセージボックスのタイトル名</summary>
        public static readonly string MessageBoxTitle = "eCTD v4検証ツール";

        /// <summary>スキーマファイル格納フォルダ名</summary>
        public static readonly string SchemaFolder = @"Resource\ToolSchema\";

        /// <summary>画面設定用スキーマファイル名</summary>
        public static readonly string windowSchemaPath = "画面設定用.xsd";

        /// <summary>稼働ログレベルスキーマファイル名</summary>
        public static readonly string logSchemaPath = "稼働ログレベル.xsd";

        /// <summary>
        /// The IDs serve as function identifiers. RuleUpdate passes its RuleUpdate value as
        /// _functionId both to the update-date insert and to the business-type database replace.
        /// </summary>
        public class FunctionId
        {
            /// <summary>メイン処理画面機能ID</summary>
            public static readonly string MainWindow = "EV4-DV-01";

            /// <summary>設定データ更新ID</summary>
            public static readonly string RuleUpdate = "EV4-IN-01";
        }

        /// <summary>表示モード：初版から全て</summary>
        private static readonly bool KenshoAll = true;
        /// <summary>表示モード：最新のみ</summary>
        private static readonly bool KenshoLatest = false;

        /// <summary>表示モード定義</summary>
        private static readonly Dictionary<bool, string> DisplayKenshoMode = new Dictionary<bool, string>()
        {
            {KenshoAll, "初版から全て"},
            {KenshoLatest, "最新版のみ"}
        };

        /// <summary>表示モードコード定義</summary>
        private static readonly Dictionary<bool, int> KenshoMode = new Dictionary<bool, int>()
        {
            {KenshoAll, Constants.KenshoMode.All},
            {KenshoLatest, Constants.KenshoMode.Latest}
        };

        /// <summary>
        /// 取得したい表示モードを表示名で取得
        /// </summary>
        /// <param name="key">取得したい表示モードのキー</param>
        /// <returns>結果名称</returns>
        public static string GetKenshoModeName(bool key) => DisplayKenshoMode[key];

        /// <summary>
        /// 取得したい表示モードを値で取得
        /// </summary>
        /// <param name="key">取得したい表示モードのキー</param>
        /// <returns>結果値</returns>
        public static int GetKenshoModeValue(bool key) => KenshoMode[key];

        /// <summary>更新グループ：チェックルール</summary>
        public static readonly int RulesGroup = 1;
        /// <summary>更新グループ：コントロールドターミノロジ</summary>
        public static readonly int CvGroup = 2;

        /// <summary>ライフサイクル表示名定義</summary>
        private static readonly Dictionary<string, string> DisplayLifeCycle = new Dictionary<string, string>()
        {
            {Constants.LifeCycleType.Common.ToString(), "回答ライフサイクル"},
            {Constants.LifeCycleType.GALLARIA.ToString(), "申請ライフサイクル"}
        };
        /// <summary>
        /// Maps a submission-unit code to its lifecycle type number, which GetLifeCycle reads.
        /// DisplayLifeCycle is keyed by the same numbers in string form, so a label is found by
        /// passing GetLifeCycle(code).ToString() to GetLifeCycleName. Like every lookup in this
        /// class, an unknown key throws KeyNotFoundException rather than returning a default.
        /// </summary>
        private static readonly Dictionary<string, int> LifeCycle = new Dictionary<string, int>()
        {
            {Constants.CV.JpSubmissionUnit.Codes.JpCtd, Constants.LifeCycleType.GALLARIA},
            {Constants.CV.JpSubmissionUnit.Codes.JpResponse, Constants.LifeCycleType.Common}
        };

        /// <summary>
        /// 取得したい申請単位を表示名で取得
        /// </summary>
        /// <param name="key">取得したい申請単位のキー</param>
        /// <returns>結果名称</returns>
        public static string GetLifeCycleName(string key) => DisplayLifeCycle[key];

        /// <summary>
        /// 取得したい申請単位を値で取得
        /// </summary>
        /// <param name="key">取得したい申請単位のキー</param>
        /// <returns>結果値</returns>
        public static int GetLifeCycle(string key) => LifeCycle[key];

        /// <summary>申請単位定義（初版・改訂）</summary>
        private static readonly Dictionary<string, string> DisplayEdition = new Dictionary<string, string>()
        {
            {Constants.Edition.Shoban.ToString(), "初版"},
            {Constants.Edition.Kaitei.ToString(), "改訂"}
        };

        /// <summary>
        /// 取得したい申請単位を表示名で取得
        /// </summary>
        /// <param name="key">取得したい申請単位のキー</param>
        /// <returns>結果名称</returns>
        public static string GetEditionDispName(string key) => DisplayEdition[key];

        /// <summary>
        /// 文字の色
        /// </summary>
        public class FontColor
        {
            /// <summary>
            /// Normal (black) marks informational messages and Warning (red) marks failures.
            /// RuleUpdate switches vm.Foreground between them each time it sets a message, and the
            /// view model starts with Normal.
            /// </summary>
            public static readonly System.Windows.Media.Brush Normal = System.Windows.Media.Brushes.Black;
            public static readonly System.Windows.Media.Brush Warning = System.Windows.Media.Brushes.Red;
        }

        /// <summary>PDFアノテーション実行するフラグ</summary>
        private static readonly bool DoPdf = true;
        /// <summary>PDFアノテーション実行しないフラグ</summary>
        private static readonly bool DoNotPdf = false;

        /// <summary>PDFアノテーションチェック定義</summary>
        private static readonly Dictionary<bool, string> DisplayPdfCheck = new Dictionary<bool, string>()
        {
            {DoPdf, "実施する"},
            {DoNotPdf, "実施しない"}
        };

        /// <summary>PDFアノテーションチェック定義</summary>
        private static readonly Dictionary<bool, int> PdfCheck = new Dictionary<bool, int>()
        {
            {DoPdf, Constants.PdfAnnotaionCheck.Do},
            {DoNotPdf, Constants.PdfAnnotaionCheck.DoNot}
        };

        /// <summary>
        /// 取得したい表示題名を表示名で取得
        /// </summary>
        /// <param name="key">取得したい表示題名のキー</param>
        /// <returns>結果名称</returns>
        public static string GetPdfCheckName(bool key) => DisplayPdfCheck[key];

        /// <summary>
        /// 取得したい表示題名を値で取得
        /// </summary>
        /// <param name="key">取得したい表示題名のキー</param>
        /// <returns>結果値</returns>
        public static int GetPdfCheckValue(bool key) => PdfCheck[key];

        /// <summary>
        /// ファイルパス定義
        /// </summary>
        public class Zip
        {
            /// <summary>
            /// RulesPath, CvPath and Csv are plain name texts. CvPath and Cv further down hold the
            /// same text, so either compares equal to the same name.
            /// </summary>
            public static readonly string RulesPath = "rules";
            public static readonly string CvPath = "cv";

            public static readonly string Csv = "csv";

            /// <summary>チェック機能</summary>
            public static readonly string CheckFunction = "check_function";

            /// <summary>チェックルール</summary>
            public static readonly string CheckRule = "check_rule";

            /// <summary>チェックルールパラメータ</summary>
            public static readonly string CheckRuleParameter = "check_rule_parameter";

            /// <summary>チェックルールパラメータ詳細</summary>
            public static readonly string CheckRuleParameterDetail = "check_rule_parameter_detail";

            /// <summary>共通条件定義パラメータ</summary>
            public static readonly string CommonParameter = "common_parameter";

            /// <summary>共通条件定義パラメータ詳細</summary>
            public static readonly string CommonParameterDetail = "common_parameter_detail";

            /// <summary>エラー分類</summary>
            public static readonly string ErrorCategory = "error_category";

            /// <summary>チェックルールON_OFF</summary>
            public static readonly string CheckRuleOnOff = "check_rule_on_off";

            /// <summary>事前条件付きルール</summary>
            public static readonly string PreconditionRule = "precondition_rule";

            /// <summary>事前条件付きルールパラメータ</summary>
            public static readonly string PreconditionRuleParameter = "precondition_rule_parameter";

            /// <summary>事前条件付きルールパラメータ詳細</summary>
            public static readonly string PreconditionRuleParameterDetail = "precondition_rule_parameter_detail";

            /// <summary>ローカルコントロールドターミノロジ</summary>
            public static readonly string Cv = "cv";

            /// <summary>コードリスト</summary>
            public static readonly string CvCode = "cv_code";

            public static readonly string CouKeywordRelated = "cou_keyword_related";
        }

        /// <summary>マニュアルフォルダ</summary>
        public static readonly string ManualPath = "manual";

        /// <summary>マニュアルファイル名</summary>
        public static readonly string ManualName = "eCTDv4tool_manual.pdf";

        /// <summary>検証結果フォルダ</summary>
        public static readonly string ResultPath = "report";

        /// <summary>設定データフォルダ</summary>
        public static readonly string DbPath = "data";

        /// <summary>設定データファイル名</summary>
        public static readonly string DbName = "eCTDv4tool.db";

        /// <summary>受付番号桁数：11桁</summary>
        public static readonly int EctdUketukeBangoLength = 11;

        /// <summary>iniフォルダ</summary>
        public static readonly string IniPath = "setting";

        /// <summary>稼働ログレベルファイル名</summary>
        public static readonly string SetLogLevel = "稼働ログレベル.xml";

        /// <summary>画面設定用ファイル名</summary>
        public static readonly string SetWindowName = "画面設定用.xml";

        /// <summary>設定データ更新結果</summary>
        public static readonly string RuleUpdateOk = "1";
        /// <summary>
        /// Ok and Ng are strings, not ints. RuleUpdate keeps the current one in resultflg, starting
        /// at Ok, and a failure, a cancel or a run that changed nothing switches it to Ng before it
        /// is passed with the end time to InsertLatestRuleUpdateDate.
        /// </summary>
        public static readonly string RuleUpdateNg = "2";

        /// <summary>正常終了</summary>
        public static readonly int RcNormal = 0;

        /// <summary>DBエラー</summary>
        public static readonly int RcDbError = 1;

        /// <summary>初期化：事業区分</summary>
        public static readonly string InitialBusinessType = "新医薬品";
    }
}
