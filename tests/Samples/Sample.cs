using System;
using System.IO;

namespace lanvaRen.Tests
{
    /// <summary>The sample submission under Samples\, copied for a test to use or spoil.</summary>
    public static class Sample
    {
        /// <summary>eCTD reception number of the sample (its top folder).</summary>
        public const string EctdNumber = "12345678901";

        /// <summary>Copies the sample into a new temporary folder and returns the copy's eCTD-number folder
        /// (sequences below it as 1\, 2\). Delete its parent folder when done.</summary>
        public static string Copy()
        {
            var source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", EctdNumber);
            var target = Path.Combine(Path.GetTempPath(), "ectdv4-" + Guid.NewGuid().ToString("N"), EctdNumber);
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var copy = target + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return target;
        }
    }
}
