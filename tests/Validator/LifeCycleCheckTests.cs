/*
 * Exercises the rules that compare a sequence with earlier ones of the same application, using the
 * sample's sequences plus a third, and in one test a fourth, made by copying. Each test first
 * saves the unspoilt latest sequence and validates it to show that its rules pass. It then adds
 * flaws to earlier and later sequences, saves each with a fresh checksum and validates the latest.
 * Earlier sequences are saved before that last Validate, which works on the files in the eCTD
 * folder. The helpers build ids and elements in the sample's form: UUIDs from numbers, a cloned
 * review of sequence 1, a keyword definition and an update mode.
 */
using System.Linq;
using System.Xml.Linq;
using lanvaRen.Common.Constants;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    /// <summary>Three sequences: 1 the sample's first (jp_ctd), 2 the sample's second made a response (jp_response), 3 a copy of 2
    /// that continues the application (jp_ctd, Shinsei checkers) or the answer (jp_response, Kaitou checkers).</summary>
    public class LifeCycleCheckTests
    {
        private static readonly XNamespace Ns = SampleRun.Hl7;
        /// <summary>
        /// ProductNames is the keyword code system of the definitions AddKeywordDefinition builds;
        /// CoverDocument is the document that most added CoUs point to.
        /// </summary>
        private const string IchCou = "2.16.840.1.113883.3.989.2.2.1.1", StudyData = "2.16.840.1.113883.3.989.5.1.3.3.1.10",
            DefinitionType = "2.16.840.1.113883.3.989.2.2.1.5", ProductNames = "70000000-0000-4000-8000-000000000001",
            CoverDocument = "40000000-0000-4000-8000-000000000003";

        // Rule ids of the shipped database, one per checker of the life cycle across sequences.
        private const int ARDifference = 2, CoUDeletionValidityKaitou = 582, CoUDeletionValidityShinsei = 13, CoUIdentity = 14, CoUValiditySuspended = 16,
            DeletionInformationKaitou = 18, DeletionInformationShinsei = 19, DocumentReuseValidityCoUReplacement = 22, FirstSubmission = 39,
            KeywordValidityKaitou = 46, KeywordValidityShinsei = 47, LifeCycleIdentity = 49, RelatedCoUReferenceValidity = 64,
            RelatedCoUReferenceValidityKaitou = 65, RelatedCoUReferenceValiditySameSub = 66, RelatedCoUReferenceValidityShinsei = 67,
            ReplaceValidityStudyData = 69, ReviewValidity = 594, ReviewValidityActive = 77, ReviewValiditySuspended = 78, ReviewValiditySuspended2 = 79,
            StudyDataCoUReferenceValidityKaitou = 86, StudyDataCoUReferenceValidityShinsei = 87, StudyDataCoUReplacementValidity = 88,
            StudyDataReportExistence = 90, UpdateModeNotApplied = 98, UpdateModeShinsei = 99, UpdateModeShinseiSameSub = 100,
            UpdateModeSpecified = 101, UpdateModeUnspecified = 102;

        /// <summary>
        /// Pads n to the 12-digit last group; for example, Cou(53) gives
        /// 50000000-0000-4000-8000-000000000053. Small numbers thus name the sample's own CoUs,
        /// such as Cou(1) to Cou(4) in the messages below.
        /// </summary>
        private static string Cou(int n)
        {
            return "50000000-0000-4000-8000-" + n.ToString("D12");
        }

        /// <summary>
        /// Same form with the document prefix; for example, Doc(58) gives
        /// 40000000-0000-4000-8000-000000000058.
        /// </summary>
        private static string Doc(int n)
        {
            return "40000000-0000-4000-8000-" + n.ToString("D12");
        }

        /// <summary>The first sequence's review under another id and status.</summary>
        private static XElement Review(XDocument first, string id, string status)
        {
            // Uses First, not Single, because the first test gives sequence 1 a second subject1
            // and then still calls Review on it. The copy leaves the loaded document untouched,
            // and the whole subject1 is returned so it can be added to a submission.
            var subject = new XElement(first.Root.Descendants(Ns + "subject1").First());
            // Single fails the test unless the cloned subject holds exactly one review.
            var review = subject.Descendants(Ns + "review").Single();
            review.Element(Ns + "id").SetAttributeValue("root", id);
            review.Element(Ns + "statusCode").SetAttributeValue("code", status);
            return subject;
        }

        /// <summary>An active keyword definition of the product-name type, or of the given status.</summary>
        private static void AddKeywordDefinition(XDocument xml, string code, string status)
        {
            // Each call inserts one more referencedBy right after the application's code; the
            // display name repeats the code.
            xml.Root.Descendants(Ns + "application").Single().Element(Ns + "code").AddAfterSelf(new XElement(Ns + "referencedBy",
                new XElement(Ns + "keywordDefinition",
                    new XElement(Ns + "code", new XAttribute("code", "ich_keyword_type_4"), new XAttribute("codeSystem", DefinitionType)),
                    new XElement(Ns + "statusCode", new XAttribute("code", status)),
                    new XElement(Ns + "value", new XElement(Ns + "item", new XAttribute("code", code), new XAttribute("codeSystem", ProductNames),
                        new XElement(Ns + "displayName", new XAttribute("value", code)))))));
        }

        private static XElement WithUpdateMode(XElement component)
        {
            // Mutates and returns the same element, so calls nest inside AddComponents; the
            // messages below read R as an update of a CoU with the same id.
            component.Element(Ns + "priorityNumber").SetAttributeValue("updateMode", "R");
            return component;
        }

        [Fact]
        public void EachApplicationLifeCycleFlawIsReportedByItsChecker()
        {
            // The answer-side (Kaitou) rules and LifeCycleIdentity are left out; the third test
            // covers them with sequence 3 coded jp_response.
            var rules = new[] { ARDifference, CoUDeletionValidityShinsei, CoUIdentity, CoUValiditySuspended, DeletionInformationShinsei,
                DocumentReuseValidityCoUReplacement, FirstSubmission, KeywordValidityShinsei, RelatedCoUReferenceValidity, RelatedCoUReferenceValiditySameSub,
                RelatedCoUReferenceValidityShinsei, ReplaceValidityStudyData, ReviewValidity, ReviewValiditySuspended, ReviewValiditySuspended2,
                StudyDataCoUReferenceValidityShinsei, StudyDataCoUReplacementValidity, StudyDataReportExistence, UpdateModeNotApplied, UpdateModeShinsei,
                UpdateModeShinseiSameSub, UpdateModeSpecified, UpdateModeUnspecified };
            using (var run = new SampleRun())
            {
                // Sequence 3 must exist on disk before the baseline; ThirdSequence has already
                // saved sequence 2 as a response.
                run.Save(3, run.ThirdSequence("jp_ctd"));
                SampleRun.AssertPassed(run.Validate(3), rules);

                // Writes the data file that document 58 points to, so its SHA-256 is taken from
                // real bytes.
                run.Write("1/m5/datasets/s1/a.xpt");
                var first = run.Xml(1);
                SampleRun.AddDocuments(first, SampleRun.Document(Doc(58), "m5/datasets/s1/a.xpt", SampleRun.Sha256(run.PathOf("1/m5/datasets/s1/a.xpt"))));
                // Sequence 1 gains suspended CoU 53, which sequence 3 sends again as active. It
                // also gains study-data CoUs 58 and 62, which share document 58 and are the ground
                // for the replacement and reuse rules below.
                SampleRun.AddComponents(first,
                    SampleRun.Cou(SampleRun.Cou(Cou(53), "ich_2.3", IchCou, Doc(1)), "suspended"),
                    SampleRun.Cou(Cou(58), "ich_5.3.1", IchCou, Doc(58), "jp_cdisc_single", StudyData),
                    SampleRun.Cou(Cou(62), "ich_5.3.1", IchCou, Doc(58), "jp_cdisc_single", StudyData));
                // Review 2 is suspended in sequence 1 so that sequence 3 can resend it as active;
                // the new subject1 goes beside the only existing one.
                first.Root.Descendants(Ns + "subject1").Single().AddAfterSelf(Review(first, "60000000-0000-4000-8000-000000000002", "suspended"));
                run.Save(1, first);
                var response = run.Xml(2);
                // CoU 71 is submitted in the response, so its update in sequence 3 is what
                // UpdateModeShinsei rejects.
                SampleRun.AddComponents(response, SampleRun.Cou(Cou(71), "ich_2.3", IchCou, CoverDocument));
                run.Save(2, response);

                var xml = run.Xml(3);
                var unit = xml.Root.Descendants(Ns + "submissionUnit").Single();
                // Taken before any CoU is added, so indexes 0 and 1 are components copied from
                // sequence 2.
                var components = unit.Elements(Ns + "component").ToList();
                // An application reference the earlier submission lacked makes the citation differ
                // from it (ARDifference).
                unit.Descendants(Ns + "application").Single().Add(new XElement(Ns + "reference", new XElement(Ns + "applicationReference",
                    new XElement(Ns + "id", new XAttribute("root", "30000000-0000-4000-8000-000000000009")))));
                // Suspends a CoU copied from the response; the CoUDeletionValidityShinsei message
                // expected below names CoU 3.
                components[0].Element(Ns + "contextOfUse").Element(Ns + "statusCode").SetAttributeValue("code", "suspended");
                // By the CoUIdentity message below, this CoU (4) replaces CoU 2, and a different
                // code breaks their context-group match.
                components[1].Element(Ns + "contextOfUse").Element(Ns + "code").SetAttributeValue("code", "ich_2.3.s");
                // A suspended definition, so CoU 70's keyword kw-old has no active definition
                // (KeywordValidityShinsei).
                AddKeywordDefinition(xml, "kw-old", "suspended");
                // CoU 58 with an update mode, added below together with a copy, so one unit works
                // on the same CoU twice (UpdateModeShinseiSameSub).
                var updated = WithUpdateMode(SampleRun.Cou(Cou(58), "ich_5.3.1", IchCou, Doc(58), "jp_cdisc_single", StudyData));
                var unspecified = SampleRun.Cou(Cou(1), "ich_2.3", IchCou, Doc(1));
                // A changed priority without an update mode is what UpdateModeUnspecified reports
                // for CoU 1.
                unspecified.Element(Ns + "priorityNumber").SetAttributeValue("value", "1500");
                unspecified.Element(Ns + "contextOfUse").Element(Ns + "code").Remove();
                // Per the messages below, 52 is suspended twice, 53 comes back after its
                // suspension, and 54 is nullified in a first submission. 55 replaces the absent
                // 99, and 56 replaces 3 within the same unit. 57 replaces only 58 of the CoUs on
                // document 58, leaving 62. 59 reuses a.xpt with no matching study report, 60
                // replaces 62 under another path, and 63 replaces 1 and 53.
                SampleRun.AddComponents(xml,
                    SampleRun.Cou(SampleRun.Cou(Cou(52), "ich_2.3", IchCou, CoverDocument), "suspended"),
                    SampleRun.Cou(SampleRun.Cou(Cou(52), "ich_2.3", IchCou, CoverDocument), "suspended"),
                    SampleRun.Cou(Cou(53), "ich_2.3", IchCou, CoverDocument),
                    SampleRun.Cou(SampleRun.Cou(Cou(54), "ich_2.3", IchCou, CoverDocument), "nullified"),
                    SampleRun.Cou(SampleRun.Cou(Cou(55), "ich_2.3", IchCou, CoverDocument), "active", Cou(99)),
                    SampleRun.Cou(SampleRun.Cou(Cou(56), "ich_2.3", IchCou, CoverDocument), "active", Cou(3)),
                    SampleRun.Cou(SampleRun.Cou(Cou(57), "ich_5.3.1", IchCou, Doc(58), "jp_cdisc_single", StudyData), "active", Cou(58)),
                    SampleRun.Cou(Cou(59), "ich_5.3.1", IchCou, Doc(59), "jp_cdisc_single", StudyData),
                    SampleRun.Cou(SampleRun.Cou(Cou(60), "ich_5.3.1", IchCou, Doc(60), "jp_cdisc_single", StudyData), "active", Cou(62)),
                    SampleRun.Cou(SampleRun.Cou(Cou(63), "ich_5.3.1", IchCou, Doc(58), "jp_cdisc_single", StudyData), "active", Cou(1), Cou(53)),
                    SampleRun.Cou(Cou(70), "ich_2.3", IchCou, CoverDocument, "kw-old", ProductNames),
                    WithUpdateMode(SampleRun.Cou(Cou(71), "ich_2.3", IchCou, CoverDocument)),
                    updated, new XElement(updated), unspecified, WithUpdateMode(SampleRun.Cou(Cou(61), "ich_2.3", IchCou, CoverDocument)));
                run.Write("3/m5/datasets/s1/a.xpt");
                run.Write("3/m5/datasets/s1/b.xpt");
                // Document 65 asks for an update of its title, but no earlier sequence holds
                // document 65 (UpdateModeNotApplied).
                var moved = SampleRun.Document(Doc(65), "m2/23-qos/qos.pdf", "");
                moved.Descendants(Ns + "title").Single().SetAttributeValue("updateMode", "R");
                SampleRun.AddDocuments(xml,
                    SampleRun.Document(Doc(59), "m5/datasets/s1/a.xpt", SampleRun.Sha256(run.PathOf("3/m5/datasets/s1/a.xpt"))),
                    SampleRun.Document(Doc(60), "m5/datasets/s1/b.xpt", SampleRun.Sha256(run.PathOf("3/m5/datasets/s1/b.xpt"))),
                    moved);
                // Review 1 is resent unchanged as active, review 2 is revived after its suspension
                // in sequence 1, and review 3 is suspended twice. These match ReviewValidity,
                // ReviewValiditySuspended and ReviewValiditySuspended2.
                xml.Root.Descendants(Ns + "submission").Single().Add(Review(first, "60000000-0000-4000-8000-000000000001", "active"),
                    Review(first, "60000000-0000-4000-8000-000000000002", "active"),
                    Review(first, "60000000-0000-4000-8000-000000000003", "suspended"), Review(first, "60000000-0000-4000-8000-000000000003", "suspended"));
                run.Save(3, xml);
                var results = run.Validate(3);

                SampleRun.AssertReported(results, ARDifference, ValidationResult.NG, "申請の引用が前回の提出と一致しません。");
                SampleRun.AssertReported(results, CoUDeletionValidityShinsei, ValidationResult.NG, "提出連続番号3：CoU（UUID：" + Cou(3) + "）は提出連続番号2の回答で提出された有効なCoUのため削除できません。");
                SampleRun.AssertReported(results, CoUIdentity, ValidationResult.NG, "CoU（UUID：" + Cou(4) + "）と置換対象のCoU（UUID：" + Cou(2) + "）のコンテキストグループが一致しません。");
                SampleRun.AssertReported(results, CoUValiditySuspended, ValidationResult.NG, "中止されたCoU（UUID：" + Cou(52) + "）が重複しているか、置換の対象となっています。");
                // Reported at Information level, not NG: resending CoU 53 after sequence 1
                // replaced or suspended it is only noted.
                SampleRun.AssertReported(results, DeletionInformationShinsei, ValidationResult.Information, "提出連続番号3：CoU（UUID：" + Cou(53) + "）は提出連続番号1で置換または中止されています。");
                SampleRun.AssertReported(results, DocumentReuseValidityCoUReplacement, ValidationResult.NG, "試験データのCoU（UUID：" + Cou(57) + "）が、同じ文書（UUID：" + Doc(58) + "）を参照するすべてのCoUを置換していません。");
                SampleRun.AssertReported(results, FirstSubmission, ValidationResult.NG, "初回提出のCoUのステータスが正しくありません。（対象CoUのUUID：" + Cou(54) + "）");
                SampleRun.AssertReported(results, KeywordValidityShinsei, ValidationResult.NG, "CoU（UUID：" + Cou(70) + "）のキーワードが有効なキーワード定義（表示名の更新なし）に存在しません。");
                SampleRun.AssertReported(results, RelatedCoUReferenceValidity, ValidationResult.NG, "CoU（UUID：" + Cou(55) + "）の置換対象のCoU（UUID：" + Cou(99) + "）が過去の提出に存在しません。");
                SampleRun.AssertReported(results, RelatedCoUReferenceValidityShinsei, ValidationResult.NG, "CoU（UUID：" + Cou(55) + "）の置換対象のCoU（UUID：" + Cou(99) + "）がこれまでの申請ライフサイクルに存在しません。");
                SampleRun.AssertReported(results, RelatedCoUReferenceValiditySameSub, ValidationResult.NG, "CoU（UUID：" + Cou(56) + "）の置換対象のCoU（UUID：" + Cou(3) + "）が同じ提出単位で提出されています。");
                SampleRun.AssertReported(results, ReplaceValidityStudyData, ValidationResult.NG, "試験データのCoU（UUID：" + Cou(63) + "）の置換が正しくありません。");
                SampleRun.AssertReported(results, ReviewValidity, ValidationResult.NG, "審査（UUID：60000000-0000-4000-8000-000000000001）の内容が前回までの提出から変更されていません。");
                SampleRun.AssertReported(results, ReviewValiditySuspended, ValidationResult.NG, "審査（UUID：60000000-0000-4000-8000-000000000002）は過去の提出で中止されています。");
                SampleRun.AssertReported(results, ReviewValiditySuspended2, ValidationResult.NG, "中止された審査（UUID：60000000-0000-4000-8000-000000000003）が重複しています。");
                SampleRun.AssertReported(results, StudyDataCoUReferenceValidityShinsei, ValidationResult.NG, "試験データのCoU（UUID：" + Cou(59) + "）の文書パス「/s1/a.xpt」が提出連続番号");
                SampleRun.AssertReported(results, StudyDataCoUReplacementValidity, ValidationResult.NG, "CoU（UUID：" + Cou(60) + "）と置換対象のCoU（UUID：" + Cou(62) + "）の文書パスが一致しません。（今回：m5/datasets/s1/b.xpt　置換対象：m5/datasets/s1/a.xpt）");
                SampleRun.AssertReported(results, StudyDataReportExistence, ValidationResult.NG, "試験データのCoU（UUID：" + Cou(59) + "）と同じコード、同じキーワード（study_idTitle）を持つ有効な試験報告書のCoUが存在しません。");
                SampleRun.AssertReported(results, UpdateModeNotApplied, ValidationResult.NG, "文書（UUID：" + Doc(65) + "）に更新モードが指定されていますが、更新対象の文書が存在しません。");
                SampleRun.AssertReported(results, UpdateModeShinsei, ValidationResult.NG, "CoUに更新モードが指定されていますが、回答で提出されたCoUは更新できません。（対象CoUのUUID：" + Cou(71) + "）");
                SampleRun.AssertReported(results, UpdateModeShinseiSameSub, ValidationResult.NG, "同じ提出単位で同じCoUに複数の操作（新規提出、削除、置換、更新）が行われています。（対象CoUのUUID：" + Cou(58) + "）");
                SampleRun.AssertReported(results, UpdateModeSpecified, ValidationResult.NG, "CoUに更新モードが指定されていますが、更新対象のCoUが過去の提出に存在しません。（対象CoUのUUID：" + Cou(61) + "）");
                SampleRun.AssertReported(results, UpdateModeUnspecified, ValidationResult.NG, "更新モードが指定されていないため、CoUのpriorityNumber@value値 を変更できません。（対象CoUのUUID：" + Cou(1) + "）");
            }
        }

        /// <summary>Responses 2 and 3 hold CoU 80, suspended then active; application unit 4 replaces it. The merge of unit 4
        /// holds only application units, so the check reads the earlier units, latest first.</summary>
        [Fact]
        public void RelatedCoUActiveInTheLatestEarlierUnitIsNotReportedInactive()
        {
            using (var run = new SampleRun())
            {
                run.SetSubmissionUnitCode(2, "jp_response");
                var response = run.Xml(2);
                // CoU 80 enters response 2 as suspended.
                SampleRun.AddComponents(response, SampleRun.Cou(SampleRun.Cou(Cou(80), "ich_2.3", IchCou, CoverDocument), "suspended"));
                run.Save(2, response);
                var third = run.ThirdSequence("jp_response");
                // Finds CoU 80 by its id's root and sets the status on the id's parent, the
                // contextOfUse; Single fails unless exactly one id has that root.
                third.Root.Descendants(Ns + "id").Single(id => (string)id.Attribute("root") == Cou(80)).Parent.Element(Ns + "statusCode").SetAttributeValue("code", "active");
                run.Save(3, third);
                // Sequence 4 copies sequence 3 and is coded jp_ctd, an application unit.
                var xml = run.NextSequence(3, "jp_ctd");
                SampleRun.AddComponents(xml, SampleRun.Cou(SampleRun.Cou(Cou(81), "ich_2.3", IchCou, CoverDocument), "active", Cou(80)));
                run.Save(4, xml);

                // Only rule 64 is asserted; the other rules' results for this setup are not
                // checked.
                SampleRun.AssertPassed(run.Validate(4), new[] { RelatedCoUReferenceValidity });
            }
        }

        [Fact]
        public void EachAnswerLifeCycleFlawIsReportedByItsChecker()
        {
            var rules = new[] { CoUDeletionValidityKaitou, DeletionInformationKaitou, KeywordValidityKaitou, LifeCycleIdentity, RelatedCoUReferenceValidityKaitou,
                ReviewValidityActive, StudyDataCoUReferenceValidityKaitou };
            using (var run = new SampleRun())
            {
                var xml = run.ThirdSequence("jp_response");
                // Sequence 3 copies sequence 2's submission id, so a new value lets
                // LifeCycleIdentity pass at the baseline.
                var submissionId = xml.Root.Descendants(Ns + "submission").Single().Element(Ns + "id").Element(Ns + "item");
                submissionId.SetAttributeValue("root", "20000000-0000-4000-8000-000000000003");
                run.Save(3, xml);
                SampleRun.AssertPassed(run.Validate(3), rules);

                run.Write("2/m5/datasets/s1/a.xpt");
                var response = run.Xml(2);
                // Sequence 2 gains a study-data document at m5/datasets/s1/a.xpt, the path that
                // sequence 3's document 59 repeats below.
                SampleRun.AddDocuments(response, SampleRun.Document(Doc(58), "m5/datasets/s1/a.xpt", SampleRun.Sha256(run.PathOf("2/m5/datasets/s1/a.xpt"))));
                SampleRun.AddComponents(response, SampleRun.Cou(Cou(58), "ich_5.3.1", IchCou, Doc(58), "jp_cdisc_single", StudyData));
                run.Save(2, response);

                // Loaded only as the source for Review; sequence 1 is not changed or saved here.
                var first = run.Xml(1);
                // submissionId still belongs to the xml saved above, so this edits sequence 3
                // again. Per the LifeCycleIdentity message, the new root equals that of the
                // previous submission.
                submissionId.SetAttributeValue("root", "20000000-0000-4000-8000-000000000001");
                AddKeywordDefinition(xml, "kw-old", "suspended");
                run.Write("3/m5/datasets/s1/a.xpt");
                SampleRun.AddDocuments(xml, SampleRun.Document(Doc(59), "m5/datasets/s1/a.xpt", SampleRun.Sha256(run.PathOf("3/m5/datasets/s1/a.xpt"))));
                // Per the messages below, suspended CoU 50 has nothing earlier to delete, and CoU
                // 2 was already replaced or suspended in response 2. CoU 70 uses the suspended
                // kw-old, and CoU 55 replaces the absent CoU 99.
                SampleRun.AddComponents(xml,
                    SampleRun.Cou(SampleRun.Cou(Cou(50), "ich_2.3", IchCou, CoverDocument), "suspended"),
                    SampleRun.Cou(Cou(2), "ich_2.3.p", IchCou, "40000000-0000-4000-8000-000000000004"),
                    SampleRun.Cou(Cou(70), "ich_2.3", IchCou, CoverDocument, "kw-old", ProductNames),
                    SampleRun.Cou(SampleRun.Cou(Cou(55), "ich_2.3", IchCou, CoverDocument), "active", Cou(99)),
                    SampleRun.Cou(Cou(59), "ich_5.3.1", IchCou, Doc(59), "jp_cdisc_single", StudyData));
                // Review 1 resent as suspended leaves no active review (ReviewValidityActive).
                xml.Root.Descendants(Ns + "submission").Single().Add(Review(first, "60000000-0000-4000-8000-000000000001", "suspended"));
                run.Save(3, xml);
                var results = run.Validate(3);

                SampleRun.AssertReported(results, LifeCycleIdentity, ValidationResult.NG, "submission.id.item@rootが前回の提出と同じ値です。");
                SampleRun.AssertReported(results, CoUDeletionValidityKaitou, ValidationResult.NG, "提出連続番号3：削除するCoU（UUID：" + Cou(50) + "）が削除できる過去の提出に存在しません。");
                // Information level, like DeletionInformationShinsei in the first test.
                SampleRun.AssertReported(results, DeletionInformationKaitou, ValidationResult.Information, "提出連続番号3：CoU（UUID：" + Cou(2) + "）は提出連続番号2の回答で置換または中止されています。");
                SampleRun.AssertReported(results, KeywordValidityKaitou, ValidationResult.NG, "CoU（UUID：" + Cou(70) + "）のキーワードが有効なキーワード定義に存在しません。");
                SampleRun.AssertReported(results, RelatedCoUReferenceValidityKaitou, ValidationResult.NG, "CoU（UUID：" + Cou(55) + "）の置換対象のCoU（UUID：" + Cou(99) + "）がこれまでの提出に存在しません。");
                SampleRun.AssertReported(results, ReviewValidityActive, ValidationResult.NG, "有効な審査が存在しません。");
                SampleRun.AssertReported(results, StudyDataCoUReferenceValidityKaitou, ValidationResult.NG, "試験データのCoU（UUID：" + Cou(59) + "）の文書パス「m5/datasets/s1/a.xpt」が提出連続番号2の文書と重複しています。");
            }
        }
    }
}
