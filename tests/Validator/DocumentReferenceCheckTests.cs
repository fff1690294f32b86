/*
 * Drives the document, checksum and reference checkers through the sample. The unchanged sample
 * must first pass every listed rule in both life cycles. Then the sequence 2 XML is edited to
 * carry one flaw per rule, and each rule must report its expected result and message. Two smaller
 * tests cover a retitled document with no file of its own, which is checked on its earlier path,
 * and a new document with no text, which is reported with an empty file name.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using lanvaRen.Common.Constants;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    public class DocumentReferenceCheckTests
    {
        private static readonly XNamespace Ns = SampleRun.Hl7;
        /// <summary>
        /// Fixed code systems and id roots for the built XML. StudyIds links the study keyword
        /// definition to the CoUs that name study-1, and the two document ids point at documents
        /// already present in the sample.
        /// </summary>
        private const string IchCou = "2.16.840.1.113883.3.989.2.2.1.1", StudyData = "2.16.840.1.113883.3.989.5.1.3.3.1.10",
            DefinitionType = "2.16.840.1.113883.3.989.2.2.1.5", StudyIds = "70000000-0000-4000-8000-000000000002",
            CoverDocument = "40000000-0000-4000-8000-000000000003", QosDocument = "40000000-0000-4000-8000-000000000004";

        // Rule ids of the shipped database, one per checker of documents, checksums and references.
        private const int ARUnique = 5, ChecksumDocument = 8, ChecksumSubmissionUnit = 9, DocumentReferenceValidityKaitou = 20,
            DocumentReferenceValidityShinsei = 21, DocumentReuseValidityKaitou = 23, DocumentReuseValidityWithinApplication = 25,
            FileReuseValidity = 33, FileReuseValidityKaitouEctd = 34, FileReuseValidityShinseiEctd = 35, FileReuseValidityStudyData = 36,
            FolderFileExistence = 40, PathCurrentFolder = 61, RelativePathDelimiter = 68, StudyDataReferenceValidity = 89,
            StudyFolderNameStudyDataFolder = 91, StudyFolderNameStudyReport = 92, UnreferencedDocument = 96;

        /// <summary>
        /// Builds a document UUID under the 40000000 root with n zero-padded to the last twelve
        /// digits, so Id(20) gives 40000000-0000-4000-8000-000000000020.
        /// </summary>
        private static string Id(int n)
        {
            return "40000000-0000-4000-8000-" + n.ToString("D12");
        }

        /// <summary>The application's keyword definition of study "study-1", identifier S-001.</summary>
        private static XElement StudyKeywordDefinition()
        {
            // The asserted messages quote S-001, the part of the displayName before the full-width
            // colon, as the study id that paths are compared with.
            return new XElement(Ns + "referencedBy", new XElement(Ns + "keywordDefinition",
                new XElement(Ns + "code", new XAttribute("code", "ich_keyword_type_8"), new XAttribute("codeSystem", DefinitionType)),
                new XElement(Ns + "statusCode", new XAttribute("code", "active")),
                new XElement(Ns + "value", new XElement(Ns + "item", new XAttribute("code", "study-1"), new XAttribute("codeSystem", StudyIds),
                    new XElement(Ns + "displayName", new XAttribute("value", "S-001：試験1"))))));
        }

        [Fact]
        public void EachDocumentChecksumAndReferenceFlawIsReportedByItsChecker()
        {
            // Kaitou checkers run in the answer life cycle (latest unit jp_response), the others here in the application life cycle.
            var rules = new[] { ARUnique, ChecksumDocument, ChecksumSubmissionUnit, DocumentReferenceValidityShinsei, DocumentReuseValidityWithinApplication,
                FileReuseValidity, FileReuseValidityShinseiEctd, FileReuseValidityStudyData, FolderFileExistence, PathCurrentFolder, RelativePathDelimiter,
                StudyDataReferenceValidity, StudyFolderNameStudyDataFolder, StudyFolderNameStudyReport, UnreferencedDocument };
            var answerRules = new[] { DocumentReferenceValidityKaitou, DocumentReuseValidityKaitou, FileReuseValidityKaitouEctd };
            using (var run = new SampleRun())
            {
                SampleRun.AssertPassed(run.Validate(), rules);
                run.SetSubmissionUnitCode(2, "jp_response");
                SampleRun.AssertPassed(run.Validate(), answerRules);
                // Resets sequence 2, so the flawed run below starts in the application life cycle.
                run.SetSubmissionUnitCode(2, "jp_ctd");

                // The first sequence becomes a response, out of which sequence 2 may not reuse files or documents.
                run.SetSubmissionUnitCode(1, "jp_response");

                // These files exist before their hashes are taken, so documents 23, 24 and 28
                // carry correct checksums, and only their paths and references are at fault.
                run.Write("2/m5/datasets/s-002/data.xpt");
                run.Write("2/m5/53-clin/report.pdf");
                var studyData = SampleRun.Sha256(run.PathOf("2/m5/datasets/s-002/data.xpt"));
                var report = SampleRun.Sha256(run.PathOf("2/m5/53-clin/report.pdf"));
                var xml = run.Xml(2);
                var application = xml.Root.Descendants(Ns + "application").Single();
                // The reference lists reason code r1 twice in the same code system, which is the
                // duplicate ARUnique must report.
                application.Add(new XElement(Ns + "reference", new XElement(Ns + "applicationReference",
                    new XElement(Ns + "id", new XAttribute("root", "30000000-0000-4000-8000-000000000009")),
                    new XElement(Ns + "reasonCode", new XElement(Ns + "item", new XAttribute("code", "r1"), new XAttribute("codeSystem", "1.2.3")),
                        new XElement(Ns + "item", new XAttribute("code", "r1"), new XAttribute("codeSystem", "1.2.3"))))));
                // Without this definition, the study checks would have no S-001 to compare folder
                // names and paths with.
                application.Element(Ns + "code").AddAfterSelf(StudyKeywordDefinition());
                var cover = xml.Root.Descendants(Ns + "document").First().Element(Ns + "text");
                // The cover file is left unchanged, so its stored check no longer matches and
                // ChecksumDocument must report that document; document 21 then copies this zeroed
                // value.
                cover.Element(Ns + "integrityCheck").Value = new string('0', 64);
                // Document 20 climbs to another reception number, 22 points into sequence 1 (now a
                // response), 23 and 24 share one study data path, 25 names a missing file, 26
                // starts with ./, 27 uses backslashes, 28 is a report outside any S-001 folder,
                // and 29 is left for no CoU to use.
                SampleRun.AddDocuments(xml,
                    SampleRun.Document(Id(20), "../../99999999999/1/m1/jp/cover.pdf", ""),
                    SampleRun.Document(Id(21), "m1/jp/cover.pdf", cover.Element(Ns + "integrityCheck").Value),
                    SampleRun.Document(Id(22), "../1/m1/jp/cover.pdf", ""),
                    SampleRun.Document(Id(23), "m5/datasets/s-002/data.xpt", studyData),
                    SampleRun.Document(Id(24), "m5/datasets/s-002/data.xpt", studyData),
                    SampleRun.Document(Id(25), "m2/23-qos/missing.pdf", ""),
                    SampleRun.Document(Id(26), "./m2/23-qos/qos.pdf", ""),
                    SampleRun.Document(Id(27), "m2\\23-qos\\qos.pdf", ""),
                    SampleRun.Document(Id(28), "m5/53-clin/report.pdf", report),
                    SampleRun.Document(Id(29), "m1/jp/unused.pdf", ""));
                // CoU 20 reuses a document of sequence 1. CoU 21 points at Id(99), which is never
                // defined. CoU 23 marks document 23 as study data of study-1 under folder s-002.
                // CoU 25 points at the same document again. CoU 24 makes document 28 a study-1
                // report.
                SampleRun.AddComponents(xml,
                    SampleRun.Cou("50000000-0000-4000-8000-000000000020", "jp_cover_letter", "2.16.840.1.113883.3.989.5.1.3.3.1.4", "40000000-0000-4000-8000-000000000001"),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000021", "ich_2.3", IchCou, Id(99)),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000022", "ich_2.3", IchCou, QosDocument),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000023", "ich_5.3.1", IchCou, Id(23), "jp_cdisc_single", StudyData, "study-1", StudyIds),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000024", "ich_5.3.1", IchCou, Id(28), "study-1", StudyIds),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000025", "ich_5.3.1", IchCou, Id(23)));
                run.Save(2, xml);
                // The submission-unit checksum file now holds zeros, so ChecksumSubmissionUnit
                // must fail.
                File.WriteAllText(run.PathOf("2/sha256.txt"), new string('0', 64));
                var results = run.Validate();

                SampleRun.AssertReported(results, ARUnique, ValidationResult.NG, "申請の引用（30000000-0000-4000-8000-000000000009）の引用理由コードが重複しています。");
                SampleRun.AssertReported(results, ChecksumDocument, ValidationResult.NG, "文書（UUID：" + CoverDocument + "）のチェックサム値が一致しません。");
                SampleRun.AssertReported(results, ChecksumSubmissionUnit, ValidationResult.NG, "提出単位のチェックサム値が一致しないか、チェックサムファイルが存在しません。");
                // This is the one flaw that is expected as Confirmation rather than NG.
                SampleRun.AssertReported(results, DocumentReferenceValidityShinsei, ValidationResult.Confirmation, "CoU（UUID：50000000-0000-4000-8000-000000000021）が参照する文書（UUID：" + Id(99) + "）が存在しません。");
                SampleRun.AssertReported(results, DocumentReuseValidityWithinApplication, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000020）が再利用する文書（UUID：40000000-0000-4000-8000-000000000001）が規定のライフサイクルの提出に存在しません。");
                SampleRun.AssertReported(results, FileReuseValidity, ValidationResult.NG, "文書（UUID：" + Id(20) + "）のパス「../../99999999999/1/m1/jp/cover.pdf」が同じeCTD受付番号のフォルダを参照していません。");
                SampleRun.AssertReported(results, FileReuseValidityShinseiEctd, ValidationResult.NG, "文書（UUID：" + Id(22) + "）のパス「../1/m1/jp/cover.pdf」が回答の提出連続番号のファイルを参照しています。");
                // The assertion names document 24, the second of the two on the shared study data
                // path.
                SampleRun.AssertReported(results, FileReuseValidityStudyData, ValidationResult.NG, "試験データの文書（UUID：" + Id(24) + "）のパス「m5/datasets/s-002/data.xpt」が正しくないか、重複しています。");
                SampleRun.AssertReported(results, FolderFileExistence, ValidationResult.NG, "文書（UUID：" + Id(25) + "）のファイル「m2/23-qos/missing.pdf」が存在しません。");
                SampleRun.AssertReported(results, PathCurrentFolder, ValidationResult.NG, "文書（UUID：" + Id(26) + "）のパス「./m2/23-qos/qos.pdf」が規定の形式と一致しません。");
                SampleRun.AssertReported(results, RelativePathDelimiter, ValidationResult.NG, "文書（UUID：" + Id(27) + "）のパス「m2\\23-qos\\qos.pdf」に使用できない区切り文字が含まれています。");
                // CoUs 23 and 25 both point at document 23, and the message names CoU 23.
                SampleRun.AssertReported(results, StudyDataReferenceValidity, ValidationResult.NG, "試験データのCoU（UUID：50000000-0000-4000-8000-000000000023）の文書「m5/datasets/s-002/data.xpt」が複数の有効なCoUから参照されています。");
                // The data folder s-002 differs from the study id S-001.
                SampleRun.AssertReported(results, StudyFolderNameStudyDataFolder, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000023）の文書パス「", "の試験データフォルダ名が試験ID「S-001」と一致しません。");
                SampleRun.AssertReported(results, StudyFolderNameStudyReport, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000024）の文書パス「", "」に試験ID「S-001」が含まれていません。");
                SampleRun.AssertReported(results, UnreferencedDocument, ValidationResult.NG, "文書（UUID：" + Id(29) + "）がどのCoUからも参照されていません。");

                // The same flaws in the answer life cycle: sequence 1 the application, sequence 2 a response to it.
                run.SetSubmissionUnitCode(1, "jp_ctd");
                run.SetSubmissionUnitCode(2, "jp_response");
                results = run.Validate();
                // The document of CoU 20 belongs to sequence 1, not to the response unit itself.
                SampleRun.AssertReported(results, DocumentReferenceValidityKaitou, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000020）が参照する文書（UUID：40000000-0000-4000-8000-000000000001）が同じ提出単位に存在しません。");
                SampleRun.AssertReported(results, DocumentReuseValidityKaitou, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000022）が参照する文書（UUID：" + QosDocument + "）が同じ提出単位の新しい文書ではないか");
                // Document 21 is a new document on m1/jp/cover.pdf inside a response unit.
                SampleRun.AssertReported(results, FileReuseValidityKaitouEctd, ValidationResult.NG, "文書（UUID：" + Id(21) + "）のパス「m1/jp/cover.pdf」が正しくないか、重複しています。");
            }
        }

        [Fact]
        public void StudyReportCoUOfATitleOnlyUpdateIsCheckedOnTheEarlierPath()
        {
            using (var run = new SampleRun())
            {
                // Sequence 2 renames sequence 1's QOS document (no text/reference) and uses it in a study-report CoU.
                var xml = run.Xml(2);
                xml.Root.Descendants(Ns + "application").Single().Element(Ns + "code").AddAfterSelf(StudyKeywordDefinition());
                SampleRun.AddDocuments(xml, new XElement(Ns + "component", new XElement(Ns + "document",
                    new XElement(Ns + "id", new XAttribute("root", Id(2))),
                    new XElement(Ns + "title", new XAttribute("value", "改題"), new XAttribute("updateMode", "R")))));
                // The expected message ends in qos.pdf, so the checker takes the path of Id(2)
                // from its earlier version, because this retitle carries no path.
                SampleRun.AddComponents(xml, SampleRun.Cou("50000000-0000-4000-8000-000000000030", "ich_5.3.1", IchCou, Id(2), "study-1", StudyIds));
                run.Save(2, xml);

                SampleRun.AssertReported(run.Validate(), StudyFolderNameStudyReport, ValidationResult.NG,
                    "CoU（UUID：50000000-0000-4000-8000-000000000030）の文書パス「", "qos.pdf」に試験ID「S-001」が含まれていません。");
            }
        }

        [Fact]
        public void NewDocumentWithoutAPathIsReportedMissing()
        {
            using (var run = new SampleRun())
            {
                var xml = run.Xml(2);
                var document = SampleRun.Document(Id(30), "", "");
                // Removing the text leaves the new document with no file reference, so the message
                // quotes an empty file name.
                document.Descendants(Ns + "text").Single().Remove();
                SampleRun.AddDocuments(xml, document);
                run.Save(2, xml);

                SampleRun.AssertReported(run.Validate(), FolderFileExistence, ValidationResult.NG, "文書（UUID：" + Id(30) + "）のファイル「」が存在しません。");
            }
        }
    }
}
