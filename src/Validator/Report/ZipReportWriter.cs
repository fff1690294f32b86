/*
 * Writes report files as entries of a new zip archive that is created at construction. Each write
 * adds one entry, and the archive is only completed when Dispose closes it, as the usage example's
 * using block does.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace lanvaRen.Validator.Report
{
    /// <summary>
    /// Represents report writer to the zip file.
    /// </summary>
    /// <code>
    /// using(var writer = ReportWriter.Zip("report.zip")) {
    ///     report.WriteAsHtmlTo(writer);
    /// }
    /// </code>
    public class ZipReportWriter : IReportWriter
    {
        private readonly ZipArchive zip;

        public ZipReportWriter(string zipPath)
        {
            // Create mode makes a new file and fails if one already exists at that path.
            zip = ZipFile.Open(zipPath, ZipArchiveMode.Create);
        }

        public void WriteAllText(string file, string text, Encoding encoding)
        {
            // Both usings close the entry before the next one can be created, because create mode
            // allows only one open entry at a time.
            using var entryStream = zip.CreateEntry(file).Open();
            using var writer = new StreamWriter(entryStream, encoding);
            writer.Write(text);
        }

        public void Dispose()
        {
            zip.Dispose();
        }
    }
}
