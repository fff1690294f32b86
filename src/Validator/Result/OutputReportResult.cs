/*
 * Holds where a validation report was written: ValidationReportResult keeps the output directory
 * and a zip file name, and OutputReportResult wraps one such report.
 */
using System.IO;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.XmlControl;
using lanvaRen.Validator.ValidateControl.Model;

namespace lanvaRen.Validator.Result
{
    /// <summary>
    /// 出力結果保持クラスです。
    /// </summary>
    public class OutputReportResult
    {
        /// <summary>
        /// Report情報クラス
        /// </summary>
        public ValidationReportResult ValidationReport { get; set; }

    }

    /// <summary>
    /// Report情報クラスです
    /// </summary>
    public class ValidationReportResult
    {
        /// <summary>
        /// Stores the zip name exactly as it was set; the ZipFile getter joins it with OutputDir on
        /// every read.
        /// </summary>
        private string zipFile;

        /// <summary>
        /// Reportファイル格納中ディレクトリ
        /// </summary>
        public string OutputDir { get; }
        /// <summary>
        /// Zipファイルパス
        /// </summary>
        public string ZipFile
        {
            get
            {
                // While no name is set, the getter returns null rather than the bare directory.
                // With OutputDir "out" and name "r.zip" it returns the two joined, and a rooted
                // name comes back unchanged from Path.Combine.
                if (zipFile != null)
                {
                    return Path.Combine(OutputDir, zipFile);
                }
                return null;
            }
            set
            {
                zipFile = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outputDir">Reportファイル格納中ディレクトリ</param>
        public ValidationReportResult(string outputDir)
        {
            OutputDir = outputDir;
        }
    }
}
