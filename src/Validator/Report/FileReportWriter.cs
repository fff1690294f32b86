/*
 * Writes report files under a root directory fixed at construction. Each write joins the relative
 * file name to that root, creates any missing parent folders, and then replaces the file's
 * contents with the text in the given encoding.
 */
using System.IO;
using System.Text;

namespace lanvaRen.Validator.Report
{
    /// <summary>
    /// Represents report writer to the file system.
    /// </summary>
    public class FileReportWriter : IReportWriter
    {
        private readonly string dirPath;

        public FileReportWriter(string dirPath)
        {
            this.dirPath = dirPath;
        }

        public void WriteAllText(string file, string text, Encoding encoding)
        {
            var fullPath = Path.Combine(dirPath, file);
            var dir = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(fullPath, text, encoding);
        }

        /// <summary>
        /// Holds no open handle between writes, so there is nothing to release.
        /// </summary>
        public void Dispose() {}
    }
}
