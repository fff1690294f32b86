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

        /// <summary>Validates sequence 2 of the sample as the Tool's CallValidation does (Windows-style sequence path, no outer check).</summary>
        private static TotalValidationResult Validate(ValidationLib lib, TestDatabase db, string ectdFolder, bool doPdfCheck = false, ValidationLib.OnValidationProgressChangeHandler progress = null)
        {
            var root = ectdFolder.Replace('/', '\\') + "\\2";
            return lib.Validate(Path.GetFileName(ectdFolder), 2, 2, BusinessType.NewDrug, DateTime.Today, DateTime.Now, db.Access, root, root, progress, doPdfCheck, false);
        }

        /// <summary>Messages of the results of every rule run by the given checker class.</summary>
        private static List<string> Messages(TotalValidationResult result, string checker)
        {
            var ids = result.CheckRuleInfoList.Where(r => r.CheckFuncClass == checker).Select(r => r.CheckRuleID).ToList();
            Assert.NotEmpty(ids);
            return result.ValidationResult.ErrorInfoList.Where(e => ids.Contains(e.CheckRuleID)).SelectMany(e => e.ErrorMessage).ToList();
        }

        private static XmlNamespaceManager Ns(XmlDocument xml)
        {
            var ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("ns", "urn:hl7-org:v3");
            return ns;
        }

        [Fact]
        public void ValidSubmissionPassesAndBrokenSequenceIsReported()
        {
            using (var db = TestDatabase.Create())
            using (var sample = Sample.Create())
            {
                var reports = new ConcurrentQueue<int>();
                var result = Validate(new ValidationLib(), db, sample.EctdFolder, progress: (total, done, message) => reports.Enqueue((int)((double)done / total * 100)));

                Assert.NotNull(result);
                Assert.DoesNotContain(result.ValidationResult.ErrorInfoList, e => e.ErrorType == ValidationResult.NG || e.ErrorType == ValidationResult.Error);
                Assert.Contains(result.ValidationResult.ErrorInfoList, e => e.ErrorType == ValidationResult.OK);

                // The parsed last unit holds what sequence 2's XML says.
                var xml = new XmlDocument();
                xml.Load(Path.Combine(sample.EctdFolder, "2", "submissionunit.xml"));
                var ns = Ns(xml);
                var last = result.XmlCollection.SubmissionUnitXmlDtoList.Last();
                Assert.Equal(2, result.XmlCollection.SubmissionUnitXmlDtoList.Count);
                Assert.False(last.IsDummy);
                Assert.Equal(xml.SelectSingleNode("//ns:submissionUnit/ns:id/@root", ns).Value, last.SubmissionUnitId.DataValue);
                Assert.Equal(xml.SelectNodes("//ns:contextOfUse/ns:id/@root", ns).Cast<XmlNode>().Select(n => n.Value), last.CoUList.Select(c => c.CoUId.DataValue));
                Assert.Equal(xml.SelectNodes("//ns:document/ns:id/@root", ns).Cast<XmlNode>().Select(n => n.Value), last.DocumentList.Select(d => d.DocumentId.DataValue));
                Assert.Equal(xml.SelectNodes("//ns:document/ns:text/ns:reference/@value", ns).Cast<XmlNode>().Select(n => n.Value), last.DocumentList.Select(d => d.DocumentPath.DataValue));

                // The Tool shows done*100/total: it reaches 100 and never passes it.
                SpinWait.SpinUntil(() => reports.Contains(100), 5000);
                Assert.Equal(100, reports.Max());

                // Sequence 2 broken: one referenced file removed, another changed after its checksum was taken.
                var docs = last.DocumentList.Where(d => !d.DocumentPath.DataValue.StartsWith("..")).ToList();
                var missing = docs[0];
                var changed = docs[1];
                File.Delete(Path.Combine(sample.EctdFolder, "2", missing.DocumentPath.DataValue));
                File.AppendAllText(Path.Combine(sample.EctdFolder, "2", changed.DocumentPath.DataValue), " ");

                var broken = Validate(new ValidationLib(), db, sample.EctdFolder);

                Assert.NotNull(broken);
                Assert.Contains(Messages(broken, "FolderFileExistence"), m => m.Contains(missing.DocumentId.DataValue));
                var checksum = Assert.Single(Messages(broken, "ChecksumDocument"));
                Assert.Contains(changed.DocumentId.DataValue, checksum);
            }
        }

        [Fact]
        public void PdfCheckReportsAnnotatedPdfOnly()
        {
            using (var db = TestDatabase.Create())
            using (var sample = Sample.Create())
            {
                var pdfs = Directory.GetFiles(Path.Combine(sample.EctdFolder, "2"), "*.pdf", SearchOption.AllDirectories);
                File.Copy(Path.Combine(PdfFolder, "annotated.pdf"), pdfs[0], true);
                File.Copy(Path.Combine(PdfFolder, "links.pdf"), pdfs[1], true);
                var reports = new ConcurrentQueue<int>();

                var result = Validate(new ValidationLib(), db, sample.EctdFolder, true, (total, done, message) => reports.Enqueue((int)((double)done / total * 100)));

                Assert.NotNull(result);
                var found = Assert.Single(Messages(result, "PdfAnnotation"));
                Assert.Contains(Path.GetFileName(pdfs[0]), found);
                SpinWait.SpinUntil(() => reports.Contains(100), 5000);
                Assert.Equal(100, reports.Max());
            }
        }

        [Fact]
        public void CancelDuringRunReturnsNull()
        {
            using (var db = TestDatabase.Create())
            using (var sample = Sample.Create())
            {
                var lib = new ValidationLib();
                // The rule lookup logs its SQL on the validating thread, before any rule runs.
                db.Access.Log = _ => lib.Cancel();

                Assert.Null(Validate(lib, db, sample.EctdFolder));
                lib.Cancel();
            }
        }
    }
}
