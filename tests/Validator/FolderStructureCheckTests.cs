/*
 * Runs the sample with the PDF check on and requires every folder and file rule to pass. It then
 * adds one flaw per rule to sequence 2 and the reception folder, and requires each rule to report
 * its message. Most flaws are extra files under m2/23-qos. The rest add or rename folders, delete
 * a required file or rename the top folder.
 */
using System.IO;
using lanvaRen.Common.Constants;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    public class FolderStructureCheckTests
    {
        // Rule ids of the shipped database, one per checker of folder and file structure.
        private const int CompressedArchive = 11, EmptyFolder = 26, ExtentionLength = 27, ExtentionRequired = 28, FileFormat = 29,
            FileNameLength = 30, FileNameLowerCase = 31, FileNameRFC = 32, FileSize = 37, FirstFolderName = 38, FolderFileName = 41,
            FolderNameLength = 42, M1FolderComponents = 50, PdfAnnotation = 54, PathLength = 62, SecondFolderComponents = 80, UnreferencedFile = 97;

        [Fact]
        public void EachFolderAndFileFlawIsReportedByItsChecker()
        {
            var rules = new[] { CompressedArchive, EmptyFolder, ExtentionLength, ExtentionRequired, FileFormat, FileNameLength, FileNameLowerCase,
                FileNameRFC, FileSize, FirstFolderName, FolderFileName, FolderNameLength, M1FolderComponents, PdfAnnotation, PathLength,
                SecondFolderComponents, UnreferencedFile };
            using (var run = new SampleRun())
            {
                SampleRun.AssertPassed(run.Validate(doPdfCheck: true), rules);

                Directory.CreateDirectory(run.PathOf("2/m3"));
                run.Write("2/m2/23-qos/notes.ab");
                run.Write("2/m2/23-qos/qos.v2.pdf", "%PDF-1.4");
                run.Write("2/m2/23-qos/memo.doc");
                // 61 letters plus .pdf make 65 characters, one over the 64 given in the
                // FileNameLength message.
                run.Write("2/m2/23-qos/" + new string('q', 61) + ".pdf", "%PDF-1.4");
                run.Write("2/m2/23-qos/Upper.pdf", "%PDF-1.4");
                run.Write("2/m2/23-qos/a&b.pdf", "%PDF-1.4");
                using (var big = File.Create(run.PathOf("2/m2/23-qos/big.csv")))
                {
                    // Sets a size of 501 MiB, which the message shows as 501MB against a 500MB
                    // limit; SetLength sets the size without the test writing any content.
                    big.SetLength(501L * 1024 * 1024);
                }
                run.Write("2/m5/datasets/st.1/data.xpt");
                // A 65-character folder name, one over the 64 allowed.
                run.Write("2/m2/" + new string('f', 65) + "/x.pdf", "%PDF-1.4");
                // Each name stays under 64, but the path from 2/ alone is 5 + 60 + 1 + 60 + 1 + 60
                // + 6 = 193 characters, past the 180 in the PathLength message.
                var deep = "2/m2/" + string.Join("/", new string('d', 60), new string('e', 60), new string('g', 60)) + "/x.pdf";
                run.Write(deep, "%PDF-1.4");
                // Renaming jp to jq leaves m1 without its jp folder.
                Directory.Move(run.PathOf("2/m1/jp"), run.PathOf("2/m1/jq"));
                File.Delete(run.PathOf("2/sha256.txt")); // a file the sequence folder must hold
                run.Write("2/m2/23-qos/a.zip");
                // Holds content that is not PDF under a .pdf name. Upper.pdf is also expected to
                // fail reading, which shows that a %PDF-1.4 header alone is not a readable PDF.
                run.Write("2/m2/23-qos/fake.pdf", "not a pdf");
                run.RenameEctdFolder("12345678902"); // no longer the eCTD number validated
                var results = run.Validate(doPdfCheck: true);

                SampleRun.AssertReported(results, EmptyFolder, ValidationResult.NG, "空のフォルダが存在します。（", "m3）");
                SampleRun.AssertReported(results, ExtentionLength, ValidationResult.NG, "ファイル「notes.ab」の拡張子の文字数が規定値（3,4）と一致しません。");
                SampleRun.AssertReported(results, ExtentionRequired, ValidationResult.NG, "ファイル名「qos.v2.pdf」にピリオドが複数含まれています。");
                SampleRun.AssertReported(results, FileFormat, ValidationResult.NG, "許可されていない形式のファイルが存在します。（", "memo.doc）");
                SampleRun.AssertReported(results, FileNameLength, ValidationResult.NG, "ファイル名の長さが規定の範囲外です（上限64文字）。（", "qqq.pdf）");
                SampleRun.AssertReported(results, FileNameLowerCase, ValidationResult.NG, "フォルダ名またはファイル名「Upper.pdf」に大文字が使用されています。");
                SampleRun.AssertReported(results, FileNameRFC, ValidationResult.NG, "フォルダ名またはファイル名「a&b.pdf」に英数字と「-_.」以外の文字が使用されています。");
                SampleRun.AssertReported(results, FileSize, ValidationResult.NG, "ファイルサイズ（501MB）が上限（500MB）を超えています。（", "big.csv）");
                SampleRun.AssertReported(results, FirstFolderName, ValidationResult.NG, "第一階層フォルダ名「12345678902」がeCTD受付番号「12345678901」と一致しません。");
                // The period in st.1 falls outside the folder name pattern.
                SampleRun.AssertReported(results, FolderFileName, ValidationResult.NG, "フォルダ名またはファイル名「st.1」が規定の形式（^[a-z0-9][a-z0-9_-]*$）と一致しません。");
                SampleRun.AssertReported(results, FolderNameLength, ValidationResult.NG, "フォルダ名の長さが規定の範囲外です（上限64文字）。（", "fff）");
                SampleRun.AssertReported(results, M1FolderComponents, ValidationResult.NG, "m1フォルダにjpフォルダが存在しません。");
                SampleRun.AssertReported(results, PathLength, ValidationResult.NG, "パスの長さが規定の範囲外です（上限180文字）。（", "ggg/x.pdf）");
                SampleRun.AssertReported(results, SecondFolderComponents, ValidationResult.NG, "必須のフォルダまたはファイル「sha256.txt」が存在しません。");
                SampleRun.AssertReported(results, CompressedArchive, ValidationResult.NG, "圧縮ファイル「a.zip」が存在します。");
                // notes.ab is written, but no document points at it, so it also serves as the
                // unreferenced file.
                SampleRun.AssertReported(results, UnreferencedFile, ValidationResult.NG, "どの文書からも参照されていないファイルが存在します。（", "notes.ab）");
                SampleRun.AssertReported(results, PdfAnnotation, ValidationResult.NG, "PDFファイルとして読み込めません。（12345678901", "fake.pdf）");
                SampleRun.AssertReported(results, PdfAnnotation, ValidationResult.NG, "PDFファイルとして読み込めません。（", "Upper.pdf）");
            }
        }
    }
}
