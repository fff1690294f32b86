/*
 * Checks that each identifier, code and keyword rule reports its own flaw in a spoilt copy of the
 * sample. The untouched sequence 2 is validated first, so every listed rule is known to pass. Its
 * XML is then edited in memory with one flaw per rule, saved with a matching checksum file and
 * validated again. Each assertion looks up its rule by id and only needs one of that rule's
 * messages to contain the given fragment, so extra messages from the same rule do not fail it.
 */
using System.Linq;
using System.Xml.Linq;
using lanvaRen.Common.Constants;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    public class IdentifierCodeKeywordCheckTests
    {
        /// <summary>
        /// Every element name is built from this namespace; names without it would match nothing in
        /// the HL7 documents.
        /// </summary>
        private static readonly XNamespace Ns = SampleRun.Hl7;
        /// <summary>
        /// Code-system OIDs for the added CoUs' codes and keywords, and the id of the document that
        /// most added CoUs reference.
        /// </summary>
        private const string IchCou = "2.16.840.1.113883.3.989.2.2.1.1", Species = "2.16.840.1.113883.3.989.2.2.1.7",
            StudyData = "2.16.840.1.113883.3.989.5.1.3.3.1.10", AnalysisType = "2.16.840.1.113883.3.989.5.1.3.3.1.11",
            DefinitionType = "2.16.840.1.113883.3.989.2.2.1.5", QosDocument = "40000000-0000-4000-8000-000000000004";

        // Rule ids of the shipped database, one per checker of identifiers, codes and keywords.
        private const int CodeValueRange = 10, CoUValidityKeyword = 15, KeywordOverlapping = 44, KeywordValidityCodeSystem = 45,
            KeywordValidityStudyData = 48, NgKeyword = 55, NgKeyword2 = 56, NgKeyword3 = 57, OidValidity = 60, RequiredKeyword = 72,
            RequiredKeyword2 = 73, RequiredKeyword3 = 74, RequiredKeywordStudyData = 75, SeparatorCharacter = 82, UniqueInAPs = 95, UUIDValidity = 103;

        [Fact]
        public void EachIdentifierCodeAndKeywordFlawIsReportedByItsChecker()
        {
            // RequiredKeyword3 is left out of the passing set. By the note further down, it is
            // chosen only for an eCTD of type C, which the category event added below brings
            // about. AssertPassed fails on any rule id that did not run.
            var rules = new[] { CodeValueRange, CoUValidityKeyword, KeywordOverlapping, KeywordValidityCodeSystem, KeywordValidityStudyData, NgKeyword,
                NgKeyword2, NgKeyword3, OidValidity, RequiredKeyword, RequiredKeyword2, RequiredKeywordStudyData, SeparatorCharacter, UniqueInAPs, UUIDValidity };
            // Disposing the run deletes the temp copy's parent folder, so each run starts from a
            // fresh copy.
            using (var run = new SampleRun())
            {
                // Validate defaults to sequence 2, the sequence edited below; this baseline shows
                // that any later NG comes from these edits.
                SampleRun.AssertPassed(run.Validate(), rules);

                // The loaded document is changed only in memory; nothing reaches the validator
                // until Save writes it back.
                var xml = run.Xml(2);
                var unit = xml.Root.Descendants(Ns + "submissionUnit").Single();
                // A root that is not in UUID form is the flaw UUIDValidity reports, quoting the
                // value.
                unit.Element(Ns + "id").SetAttributeValue("root", "not-a-uuid");
                // An OID missing from the registered ones makes OidValidity name the
                // submissionUnit's code@codeSystem.
                unit.Element(Ns + "code").SetAttributeValue("codeSystem", "2.16.840.1.113883.3.989.5.1.3.3.1.77");
                // One added CoU per flaw, numbered 10 to 18; the last repeats a CoU id of sequence 1. CoU 19 goes first: its keyword
                // has 11's code under a short OID, which the context grouping of 11 compares with 11's CV OID.
                SampleRun.AddComponents(xml,
                    SampleRun.Cou("50000000-0000-4000-8000-000000000019", "ich_2.3", IchCou, QosDocument, "jp_pop", "1.2"),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000010", "ich_9.9", IchCou, QosDocument),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000011", "ich_2.3", IchCou, QosDocument, "jp_pop", AnalysisType),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000012", "ich_2.3", IchCou, QosDocument, "rat", Species, "dog", Species),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000013", "ich_2.3", IchCou, QosDocument, "kw-x", "70000000-0000-4000-8000-000000000099"),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000014", "ich_5.3.1", IchCou, QosDocument, "jp_cdisc_single", StudyData, "rat", Species),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000015", "ich_2.3.p", IchCou, QosDocument, "kw-product-1", "70000000-0000-4000-8000-000000000001", "rat", Species),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000016", "ich_2.3", IchCou, QosDocument, "ich_keyword_type_1", DefinitionType),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000017", "ich_2.3.s", IchCou, QosDocument),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000018", "ich_2.3", IchCou, "40000000-0000-4000-8000-000000000018"),
                    SampleRun.Cou("50000000-0000-4000-8000-000000000001", "ich_2.3", IchCou, QosDocument));
                // Adds document 18 with a study-data path, placed after the last document as
                // AddDocuments does. CoU 18 points to it with code ich_2.3 and no keywords, so
                // RequiredKeywordStudyData asks for the keyword that the path requires.
                xml.Root.Descendants(Ns + "document").Last().Parent.AddAfterSelf(new XElement(Ns + "component", new XElement(Ns + "document",
                    new XElement(Ns + "id", new XAttribute("root", "40000000-0000-4000-8000-000000000018")),
                    new XElement(Ns + "title", new XAttribute("value", "試験データ")),
                    new XElement(Ns + "text", new XElement(Ns + "reference", new XAttribute("value", "m5/datasets/study-1/data.xpt"))))));
                // Rule 74 is chosen only for an eCTD of type C.
                unit.Element(Ns + "componentOf2").Element(Ns + "categoryEvent").Add(new XElement(Ns + "component", new XElement(Ns + "categoryEvent",
                    new XElement(Ns + "code", new XAttribute("code", "jp_initial_c"), new XAttribute("codeSystem", "2.16.840.1.113883.3.989.5.1.3.3.1.3")))));
                // A keyword definition whose display name holds the separator "：" twice, which
                // SeparatorCharacter reports once it occurs two or more times.
                xml.Root.Descendants(Ns + "application").Single().Element(Ns + "code").AddAfterSelf(new XElement(Ns + "referencedBy",
                    new XElement(Ns + "keywordDefinition",
                        new XElement(Ns + "code", new XAttribute("code", "ich_keyword_type_8"), new XAttribute("codeSystem", DefinitionType)),
                        new XElement(Ns + "statusCode", new XAttribute("code", "active")),
                        new XElement(Ns + "value", new XElement(Ns + "item", new XAttribute("code", "study-1"), new XAttribute("codeSystem", "70000000-0000-4000-8000-000000000002"),
                            new XElement(Ns + "displayName", new XAttribute("value", "S-001：試験：追加")))))));
                // Save also rewrites sha256.txt from the new file, so the edited XML does not trip
                // a checksum rule on top of the intended flaws.
                run.Save(2, xml);
                var results = run.Validate();

                // Each assertion below ties a rule to the added CoU or element that carries its
                // flaw; CoU 14 alone breaks three rules: keyword type, document path and study id.
                SampleRun.AssertReported(results, UUIDValidity, ValidationResult.NG, "UUIDの形式が正しくありません。「not-a-uuid」");
                SampleRun.AssertReported(results, OidValidity, ValidationResult.NG, "submissionUnitのcode@codeSystem「2.16.840.1.113883.3.989.5.1.3.3.1.77」が登録されたOIDではありません。");
                SampleRun.AssertReported(results, CodeValueRange, ValidationResult.NG, "コード「ich_9.9」はコードシステム「" + IchCou + "」に定義されていません。");
                SampleRun.AssertReported(results, CoUValidityKeyword, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000011）が参照する文書（UUID：" + QosDocument + "）に詳細情報（説明文）が設定されていません。");
                SampleRun.AssertReported(results, KeywordOverlapping, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000012）に同じ種類のキーワードが重複して設定されています。");
                // Only the message's start is matched; AssertReported accepts any message of the
                // rule that contains every fragment.
                SampleRun.AssertReported(results, KeywordValidityCodeSystem, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000013）のキーワード（kw-x）");
                SampleRun.AssertReported(results, KeywordValidityStudyData, ValidationResult.NG, "試験データのCoU（UUID：50000000-0000-4000-8000-000000000014）に、コードと関連しない種類のキーワードが設定されています。");
                SampleRun.AssertReported(results, NgKeyword, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000015）に、コード「ich_2.3.p」では使用できないキーワード（rat）が設定されています。");
                SampleRun.AssertReported(results, NgKeyword2, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000014）に、参照する文書のパスでは使用できないキーワード（jp_cdisc_single）");
                SampleRun.AssertReported(results, NgKeyword3, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000016）に使用禁止のキーワード（ich_keyword_type_1）");
                SampleRun.AssertReported(results, RequiredKeyword, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000017、コード：ich_2.3.s）に必須のキーワード（substance）が設定されていません。");
                SampleRun.AssertReported(results, RequiredKeyword2, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000014）に有効な試験IDのキーワードが設定されていません。");
                // This message names CoU 3, a CoU already in the copied sequence rather than an
                // added one.
                SampleRun.AssertReported(results, RequiredKeyword3, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000003）に必須のコードシステムのキーワードが設定されていません。");
                SampleRun.AssertReported(results, RequiredKeywordStudyData, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000018、コード：ich_2.3）に文書パスに応じた必須のキーワード（jp-study-data-category）が設定されていません。");
                SampleRun.AssertReported(results, SeparatorCharacter, ValidationResult.NG, "キーワード定義（study-1/70000000-0000-4000-8000-000000000002）の表示名「S-001：試験：追加」に区切り文字「：」が2個以上含まれています。");
                // UniqueInAPs must look across the application's sequences, not only sequence 2,
                // since the duplicated id comes from sequence 1.
                SampleRun.AssertReported(results, UniqueInAPs, ValidationResult.NG, "contextOfUse.id@rootのUUID「50000000-0000-4000-8000-000000000001」がApplication内で一意ではありません。");
            }
        }
    }
}
