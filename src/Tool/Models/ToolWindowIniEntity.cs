using CsvHelper.Configuration.Attributes;

namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// ツールの業務種別一覧定義ファイル
    /// </summary>
    public class ToolWindowIniEntity
    {
        /// <summary>
        /// 業務種別コード
        /// </summary>
        [Name("業務種別コード")]
        public string Field1 { get; set; }

        /// <summary>
        /// 業務種別名
        /// </summary>
        [Name("業務種別名")]
        public string Field2 { get; set; }
    }
}
