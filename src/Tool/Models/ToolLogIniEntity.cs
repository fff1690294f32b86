using CsvHelper.Configuration.Attributes;

namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// ログ情報定義ファイル
    /// </summary>
    public class ToolLogIniEntity
    {
        /// <summary>
        /// ログレベル
        /// </summary>
        [Name("LogLevel")]
        public string LogLevel { get; set; }
    }
}
