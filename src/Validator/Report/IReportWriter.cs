using System;
using System.Text;

namespace lanvaRen.Validator.Report
{
    /// <summary>
    /// Writes report files to the destination (file system or zip).
    /// </summary>
    public interface IReportWriter : IDisposable
    {
        void WriteAllText(string file, string text, Encoding encoding);
    }
}
