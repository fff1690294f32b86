using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using lanvaRen.Common.Constants;
using lanvaRen.Validator;
using lanvaRen.Validator.Result;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    public class ValidateTests
    {
        private static readonly string PdfFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Samples", "pdf");

        /// <summary>Validates sequence 2 of the sample copy, recording the progress percentages.</summary>
        private static TotalValidationResult Validate(ValidationLib lib, TestDatabase db, string ectdFolder, bool doPdfCheck, ConcurrentQueue<int> percents = null)
        {
            // Percent as the Tool's MainWindow.Report computes it.
            ValidationLib.OnValidationProgressChangeHandler progress = (total, done, message) => percents?.Enqueue((int)((double)done / total * 100));
            return Sample.Validate(lib, db, ectdFolder, 2, doPdfCheck, progress);
        }

        /// <summary>Waits for the progress reports (raised on the thread pool, which the parallel tests can keep busy for seconds)
        /// to reach 100 %; none may pass it.</summary>
        private static void AssertProgressEnds(ConcurrentQueue<int> percents)
        {
            SpinWait.SpinUntil(() => percents.Contains(100), 60000);
            Assert.Equal(100, percents.Max());
        }

        /// <summary>Messages of the results of the rules run by the given checker class.</summary>
        private static List<string> Messages(TotalValidationResult result, string checker)
        {
            var ids = result.CheckRuleInfoList.Where(r => r.CheckFuncClass == checker).Select(r => r.CheckRuleID).ToList();
            Assert.NotEmpty(ids);
            return result.ValidationResult.ErrorInfoList.Where(e => ids.Contains(e.CheckRuleID)).SelectMany(e => e.ErrorMessage).ToList();
        }

        /// <summary>Runs a test on a fresh copy of the database and of the sample (its eCTD-number folder).</summary>
        private static void WithSample(Action<TestDatabase, string> test)
        {
            var ectdFolder = Sample.Copy();
            try
            {
                using (var db = TestDatabase.Create())
                {
                    test(db, ectdFolder);
                }
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(ectdFolder), true);
            }
        }

        private static IEnumerable<string> Values(XmlDocument xml, string xpath)
        {
            var ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("ns", "urn:hl7-org:v3");
            return xml.SelectNodes(xpath, ns).Cast<XmlNode>().Select(n => n.Value);
        }

        [Fact]
        public void ValidSubmissionPassesAndBrokenSequenceIsReported()
        {
            WithSample((db, ectdFolder) =>
            {
                var percents = new ConcurrentQueue<int>();
                var result = Validate(new ValidationLib(), db, ectdFolder, false, percents);

                Assert.NotNull(result);
                Assert.NotEmpty(result.ValidationResult.ErrorInfoList);
                Assert.DoesNotContain(result.ValidationResult.ErrorInfoList, e => e.ErrorType == ValidationResult.NG || e.ErrorType == ValidationResult.Error);
                AssertProgressEnds(percents);

                // The last unit holds what sequence 2's XML says; the merged state has sequence 1's replaced CoU suspended.
                var xml = new XmlDocument();
                xml.Load(Path.Combine(ectdFolder, "2", "submissionunit.xml"));
                Assert.Equal(2, result.XmlCollection.SubmissionUnitXmlDtoList.Count);
                var last = result.XmlCollection.SubmissionUnitXmlDtoList.Last();
                Assert.False(last.IsDummy);
                Assert.Equal(Values(xml, "//ns:submissionUnit/ns:id/@root"), new[] { last.SubmissionUnitId.DataValue });
                Assert.Equal(Values(xml, "//ns:contextOfUse/ns:id/@root"), last.CoUList.Select(c => c.CoUId.DataValue));
                Assert.Equal(Values(xml, "//ns:contextOfUse/ns:derivedFrom/ns:documentReference/ns:id/@root"), last.CoUList.Select(c => c.ReferenceId.DataValue));
                Assert.Equal(Values(xml, "//ns:document/ns:id/@root"), last.DocumentList.Select(d => d.DocumentId.DataValue));
                Assert.Equal(Values(xml, "//ns:document/ns:text/ns:reference/@value"), last.DocumentList.Select(d => d.DocumentPath.DataValue));
                var replaced = Values(xml, "//ns:replacementOf/ns:relatedContextOfUse/ns:id/@root").Single();
                Assert.Equal("suspended", result.LatestMergedSubmissionUnit.CoUList.Single(c => c.CoUId.DataValue == replaced).CoUStatus.DataValue);

                // Sequence 2 broken: one referenced file removed, another changed after its checksum was taken.
                var missing = last.DocumentList[0];
                var changed = last.DocumentList[1];
                File.Delete(Path.Combine(ectdFolder, "2", missing.DocumentPath.DataValue));
                File.AppendAllText(Path.Combine(ectdFolder, "2", changed.DocumentPath.DataValue), " ");

                var broken = Validate(new ValidationLib(), db, ectdFolder, false);

                Assert.NotNull(broken);
                Assert.Contains(missing.DocumentId.DataValue, Assert.Single(Messages(broken, "FolderFileExistence")));
                Assert.Contains(changed.DocumentId.DataValue, Assert.Single(Messages(broken, "ChecksumDocument")));
            });
        }

        [Fact]
        public void PdfCheckReportsAnnotatedPdfAndNotLinksOnly()
        {
            WithSample((db, ectdFolder) =>
            {
                // The sample's two PDFs of sequence 2 replaced: the checksums no longer match, only the PDF finding counts here.
                File.Copy(Path.Combine(PdfFolder, "annotated.pdf"), Path.Combine(ectdFolder, "2", "m1", "jp", "cover.pdf"), true);
                File.Copy(Path.Combine(PdfFolder, "links.pdf"), Path.Combine(ectdFolder, "2", "m2", "23-qos", "qos.pdf"), true);
                var percents = new ConcurrentQueue<int>();

                var result = Validate(new ValidationLib(), db, ectdFolder, true, percents);

                Assert.NotNull(result);
                Assert.Contains(Path.Combine("m1", "jp", "cover.pdf"), Assert.Single(Messages(result, "PdfAnnotation")));
                AssertProgressEnds(percents);
            });
        }

        [Fact]
        public void CancelDuringRunReturnsNullAndLaterCancelDoesNotThrow()
        {
            WithSample((db, ectdFolder) =>
            {
                var lib = new ValidationLib();
                var cancelled = false;
                // The rule lookup logs its SQL on the validating threads, before any rule runs.
                db.Access.Log = _ => { lib.Cancel(); cancelled = true; };

                Assert.Null(Validate(lib, db, ectdFolder, true));
                Assert.True(cancelled);
                lib.Cancel();
            });
        }
    }
}
