using System;
using System.IO;
using lanvaRen.Common.Constants;
using lanvaRen.Validator;
using lanvaRen.Validator.Result;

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
            var target = Path.Combine(Path.GetTempPath(), "ectdv4-" + Guid.NewGuid().ToString("N"), EctdNumber);
            CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", EctdNumber), target);
            return target;
        }

        public static void CopyFolder(string source, string target)
        {
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var copy = target + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }

        /// <summary>A sequence folder of a copy as the program joins it (a backslash before the sequence), so that
        /// the earlier sequences are found beside it.</summary>
        public static string Root(string ectdFolder, int sequence = 2)
        {
            return ectdFolder + "\\" + sequence;
        }

        /// <summary>Validates one sequence of a copy as MainWindow.CallValidation does: the sequence folder for
        /// both roots, no outer-application check.</summary>
        public static TotalValidationResult Validate(ValidationLib lib, TestDatabase db, string ectdFolder, int sequence = 2, bool doPdfCheck = false,
            ValidationLib.OnValidationProgressChangeHandler progress = null)
        {
            var root = Root(ectdFolder, sequence);
            return lib.Validate(EctdNumber, sequence, sequence, BusinessType.NewDrug, new DateTime(2026, 4, 1), DateTime.Now, db.Access, root, root,
                progress, doPdfCheck, false);
        }
    }
}
