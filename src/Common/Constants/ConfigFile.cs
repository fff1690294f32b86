/*
 * Exposes entries of the custom commonAppSettings configuration section as static properties. The
 * section is fetched once when the class is first used, and each property then indexes it by key
 * on every read, so a key absent from the file reads as null. ValidationSectionRoot and
 * OriginalSectionSubmissionRoot also have setters that assign through the same collection's
 * indexer.
 */
using System.Configuration;
using System.Collections.Specialized;

namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// コンフィグファイル。
    /// </summary>
    public class ConfigFile
    {
        /// <summary>
        /// GetSection returns null when the section is missing, and every property read then fails
        /// with a NullReferenceException.
        /// </summary>
        private static readonly NameValueCollection CommonAppSettingsSection = (NameValueCollection)ConfigurationManager.GetSection("commonAppSettings");


        /// <summary>
        /// DB接続文字列(lanvaRen.0)。
        /// </summary>
        public static string ConnectionStringLanvaren_0 => CommonAppSettingsSection[ConnectionStringLanvaren_0Key];

        /// <summary>
        /// Key read by ConnectionStringLanvaren_0; the property reads it lazily at call time, so
        /// declaring it after the property does not affect the value.
        /// </summary>
        public static readonly string ConnectionStringLanvaren_0Key = "DBConnectionLanvaren.0";


        /// <summary>
        /// 資料等検証格納対象ルートディレクトリパス。
        /// </summary>
        public static string ValidationSectionRoot { get => CommonAppSettingsSection["ValidationSectionRootPath"]; set => CommonAppSettingsSection["ValidationSectionRootPath"] = value; }

        /// <summary>
        /// 資料等検証Result格納対象ルートディレクトリパス。
        /// </summary>
        public static string ValidationResultSectionSummaryRoot => CommonAppSettingsSection["ValidationResultSectionSummaryRootPath"];

        /// <summary>
        /// 資料等検証格納対象削除ルートディレクトリパス。
        /// </summary>
        public static string ValidationDeleteSectionRoot => CommonAppSettingsSection["ValidationDeleteSectionRootPath"];

        /// <summary>
        /// 公開保管資料(オリジナル形式)格納対象ルートディレクトリパス(送信DB用)。
        /// </summary>
        public static string OriginalSectionSubmissionRoot { get => CommonAppSettingsSection["OriginalSectionSubmissionRootPath"]; set => CommonAppSettingsSection["OriginalSectionSubmissionRootPath"] = value; }

        /// <summary>
        /// 公開保管資料(オリジナル形式)格納対象ルートディレクトリパス(公開DB用)
        /// </summary>
        public static string OriginalSectionViewRoot => CommonAppSettingsSection["OriginalSectionViewRootPath"];

        /// <summary>
        /// 公開保管資料(オリジナル形式)削除格納対象ルートディレクトリパス(送信DB用)。
        /// </summary>
        public static string OriginalDeleteSectionSubmissionRoot => CommonAppSettingsSection["OriginalDeleteSectionSubmissionRootPath"];

        /// <summary>
        /// 公開保管資料(オリジナル形式)削除格納対象ルートディレクトリパス(公開DB用)。
        /// </summary>
        public static string OriginalDeleteSectionViewRoot => CommonAppSettingsSection["OriginalDeleteSectionViewRootPath"];
    }
}
