/*
 * Locates resource files relative to the process's current directory. The XPath CSV is opened
 * read-only as a stream that the caller must dispose, and schema files are found by name anywhere
 * under Resource\Schema.
 */
using System.IO;

namespace lanvaRen.Validator.XmlControl.Util
{
    /// <summary>
    /// リソース管理Utilクラス
    /// </summary>
    public class ResourceUtil
    {
        /// <summary>
        /// XPath定義ファイル
        /// </summary>
        public const string XPATH_DEF = @"Resource\XML\XPATH.csv";

        /// <summary>
        /// ファイルからリソースStreamを返します。
        /// </summary>
        /// <param name="name">リソースのパス</param>
        /// <returns>ファイルからリソースStremを返します。</returns>
        public static Stream GetResouceStream(string name)
        {
            return new FileStream(name, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// スキーマファイルのパスを取得します（サブディレクトリ検索あり）
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetSchemaFilePath(string filename)
        {
            var dir = new DirectoryInfo(Path.Combine(@"Resource", "Schema"));
            // The name is used as a search pattern, so wildcards are honoured. If the
            // Resource\Schema folder is missing, GetFiles throws DirectoryNotFoundException.
            var files = dir.GetFiles(filename, SearchOption.AllDirectories);
            if (files.Length == 0)
            {
                // An empty string tells callers nothing was found, and File.Exists reports false
                // for it.
                return string.Empty;
            }
            // When several folders hold the same name, whichever file the file system enumerates
            // first is returned.
            return files[0].FullName;

        }
    }
}
