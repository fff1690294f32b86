/*
 * Validates sample sequence 2 and writes its report. It then checks the HTML summary, the detail
 * pages and both CSV files against the result, and checks that compression packs the same files
 * into one zip. One test deletes a PDF so the sequence has findings. The other leaves the copy
 * intact and expects an OK total, zero counts and no detail links. Both tests delete the copy's
 * parent folder in finally.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using lanvaRen.Common.Constants;
using lanvaRen.DB.DAO;
using lanvaRen.Validator;
using lanvaRen.Validator.Result;
using Xunit;

namespace lanvaRen.Tests.Report
{
    public class ValidationReportTests
    {
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");

        /// <summary>
        /// The five result levels in the column order of the summary table; they build both its
        /// header row and its counts row.
        /// </summary>
        private static readonly ValidationResult.VO[] Levels =
        {
            ValidationResult.VOs.Information, ValidationResult.VOs.Warning, ValidationResult.VOs.Confirmation, ValidationResult.VOs.NG, ValidationResult.VOs.Error,
        };

        /// <summary>Validates sequence 2 of the copy and writes its report, as MainWindow.CallValidation joins the two.</summary>
        private static TotalValidationResult ValidateAndReport(TestDatabase db, string ectdFolder, string reportFolder, bool compress)
        {
            var lib = new ValidationLib();
            var result = Sample.Validate(lib, db, ectdFolder);
            Assert.NotNull(result);
            lib.OutputValidationReport(result, Sample.Root(ectdFolder), reportFolder, db.Access, null, compress);
            return result;
        }

        /// <summary>The counts row under the summary's per-level header.</summary>
        private static string CountsRow(TotalValidationResult result) =>
            "<tr>" + string.Concat(Levels.Select(l => $"<td class=\"num\">{result.ValidationResult.ErrorInfoList.Count(e => e.ErrorType == l.Type)}</td>")) + "</tr>";

        [Fact]
        public void ReportOfFlawedSequenceHoldsItsFindingsInFolderAndZip()
        {
            var ectdFolder = Sample.Copy();
            var temp = Path.GetDirectoryName(ectdFolder);
            try
            {
                using (var db = TestDatabase.Create())
                {
                    // Deleting qos.pdf makes sequence 2 refer to a missing file, which gives the
                    // validation findings to report.
                    File.Delete(Path.Combine(ectdFolder, "2", "m2", "23-qos", "qos.pdf"));
                    var folder = Path.Combine(temp, "report");
                    var result = ValidateAndReport(db, ectdFolder, folder, false);
                    // Findings are every entry whose level is not OK, and each of them is traced
                    // into the detail pages and the CSV below.
                    var findings = result.ValidationResult.ErrorInfoList.Where(e => e.ErrorType != ValidationResult.OK).ToList();
                    Assert.NotEmpty(findings);

                    var prefix = $"{Sample.EctdNumber}_2";
                    var summary = File.ReadAllText(Path.Combine(folder, prefix + "_index.html"));
                    Assert.Contains($"<td>{Sample.EctdNumber}</td>", summary);
                    Assert.Contains("<td>2</td>", summary);
                    Assert.Contains($"<td>{new BusinessTypeDAO(db.Access).Select(BusinessType.NewDrug).Name}</td>", summary);
                    // The header must be a single <tr> that holds the five level names in Levels
                    // order, with nothing between the cells.
                    Assert.Contains("<tr>" + string.Concat(Levels.Select(l => $"<th>{l.Name}</th>")) + "</tr>", summary);
                    Assert.Contains(CountsRow(result), summary);
                    Assert.Contains($"<td class=\"total\">{result.ValidationResult.TotalResult.Name}</td>", summary);

                    // Each finding's message is on a detail page that the summary links to.
                    var details = Directory.GetFiles(Path.Combine(folder, "detail"), prefix + "_*.html");
                    Assert.NotEmpty(details);
                    foreach (var finding in findings)
                    {
                        // Single requires each message to appear on exactly one detail page, so a
                        // message found on two pages fails.
                        var page = details.Single(d => File.ReadAllText(d).Contains(finding.ErrorMessage[0]));
                        // The summary's link to that page carries an anchor built from the
                        // finding's level, in the form detail/page#ErrorType followed by the
                        // level.
                        Assert.Contains($"href=\"detail/{Path.GetFileName(page)}#ErrorType{finding.ErrorType}\"", summary);
                    }

                    var csv = File.ReadAllText(Path.Combine(folder, prefix + ".csv"), ShiftJis);
                    foreach (var finding in findings)
                    {
                        var rule = result.CheckRuleInfoList.Single(r => r.CheckRuleID == finding.CheckRuleID);
                        // Each finding's CSV line holds rule ID, notification ID, function name,
                        // target element and first message, and ends with CRLF.
                        Assert.Contains($"{rule.CheckRuleID},{rule.CheckRuleNotificationID},{rule.CheckFuncName},{rule.TargetElement},{finding.ErrorMessage[0]}\r\n", csv);
                    }
                    var rules = File.ReadAllText(Path.Combine(folder, prefix + "_rules.csv"), ShiftJis);
                    Assert.Contains("バリデーション基準日,2026/04/01\r\n", rules);
                    // The validation reference date above is a fixed value, while the table
                    // reference date must equal the result's StartDate in yyyy/MM/dd form.
                    Assert.Contains($"テーブル基準日,{result.StartDate:yyyy/MM/dd}\r\n", rules);
                    // Every rule in the list, not only the ones with findings, must start a line
                    // of the rules CSV with its ID and notification ID.
                    Assert.All(result.CheckRuleInfoList, r => Assert.Contains($"\r\n{r.CheckRuleID},{r.CheckRuleNotificationID},", rules));

                    // compress: one zip holding the same entries.
                    var zipFolder = Path.Combine(temp, "zip");
                    ValidateAndReport(db, ectdFolder, zipFolder, true);
                    var zip = Assert.Single(Directory.GetFiles(zipFolder));
                    Assert.StartsWith(prefix + "_", Path.GetFileName(zip));
                    Assert.EndsWith(".zip", zip);
                    using (var archive = new ZipArchive(File.OpenRead(zip)))
                    {
                        // Relative paths of the folder report, with backslashes turned into
                        // forward slashes so they compare with zip entry names.
                        var files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1).Replace('\\', '/'));
                        // After sorting, the zip must hold exactly the files of the uncompressed
                        // report, including the detail subfolder.
                        Assert.Equal(files.OrderBy(f => f), archive.Entries.Select(e => e.FullName).OrderBy(f => f));
                    }
                }
            }
            finally
            {
                Directory.Delete(temp, true);
            }
        }

        [Fact]
        public void ReportOfCleanSequenceIsOk()
        {
            var ectdFolder = Sample.Copy();
            var temp = Path.GetDirectoryName(ectdFolder);
            try
            {
                using (var db = TestDatabase.Create())
                {
                    var folder = Path.Combine(temp, "report");
                    ValidateAndReport(db, ectdFolder, folder, false);

                    var summary = File.ReadAllText(Path.Combine(folder, $"{Sample.EctdNumber}_2_index.html"));
                    // With nothing deleted, the sequence must total OK.
                    Assert.Contains("<td class=\"total\">OK</td>", summary);
                    // All five level counts must be zero.
                    Assert.Contains("<tr>" + string.Concat(Levels.Select(l => "<td class=\"num\">0</td>")) + "</tr>", summary);
                    // With no findings, the summary links to no detail page.
                    Assert.DoesNotContain("href=\"detail/", summary);
                }
            }
            finally
            {
                Directory.Delete(temp, true);
            }
        }
    }
}
