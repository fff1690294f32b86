/*
 * Checks that each header and XML-element rule of the shipped database reports its own flaw in a
 * sample submission. Each test uses a SampleRun: it reads sequence 2's XML, edits it, saves it
 * back and validates again. The results are then checked rule by rule against the expected type
 * and message fragments. The first test also shows that a schema error stops the run at the
 * XmlParse stage. The second test narrows one rule's target through SQL, so that only the CoU that
 * breaks the rule is reported.
 */
using System.Linq;
using System.Xml.Linq;
using lanvaRen.Common.Constants;
using Xunit;

namespace lanvaRen.Tests.Validator
{
    public class XmlElementCheckTests
    {
        private static readonly XNamespace Ns = SampleRun.Hl7;

        // Rule ids of the shipped database, one per checker of the message header and XML elements.
        private const int AppearanceFrequency = 1, CharacterTypeAlphaNumeric = 6, CharacterTypeText = 7, DataLength = 17, MessageHeaderElement = 51,
            Multiplicity = 52, Multiplicity2 = 53, NonEnterable = 58, NonEnterable2 = 59, PriorityNumberValidity = 63, Required = 70, Required2 = 71,
            SpecifiedValue = 83, SpecifiedValue2 = 84, SpecifiedValueNonEnterable = 85, XmlParse = 104;

        [Fact]
        public void EachHeaderAndElementFlawIsReportedByItsChecker()
        {
            var rules = new[] { AppearanceFrequency, CharacterTypeAlphaNumeric, CharacterTypeText, DataLength, MessageHeaderElement, Multiplicity,
                Multiplicity2, NonEnterable, NonEnterable2, PriorityNumberValidity, Required, Required2, SpecifiedValue, SpecifiedValue2,
                SpecifiedValueNonEnterable, XmlParse };
            using (var run = new SampleRun())
            {
                // The unedited sample must pass every listed rule first, so each later report can
                // only come from the edits below.
                SampleRun.AssertPassed(run.Validate(), rules);

                var xml = run.Xml(2);
                var root = xml.Root;
                var unit = root.Descendants(Ns + "submissionUnit").Single();
                var components = unit.Elements(Ns + "component").ToList();
                // Both header edits are expected to be reported by MessageHeaderElement, each with
                // its own element path.
                root.Element(Ns + "processingCode").SetAttributeValue("code", "P");
                root.Element(Ns + "acceptAckCode").Remove();
                root.Add(new XElement(Ns + "respondTo"));
                unit.Element(Ns + "componentOf1").Add(new XElement(Ns + "sequenceNumber", new XAttribute("value", "2")));
                unit.Element(Ns + "id").Attribute("root").Remove();
                // The string's C# Length is 202 because 𠮷 takes two UTF-16 code units and the
                // other 200 characters take one each. That matches the DataLength message "202"
                // against the range 1 to 200, and the same character fails CharacterTypeText.
                unit.Element(Ns + "title").SetAttributeValue("value", "𠮷" + new string('あ', 200));
                // Both rules read the submission id's extension: a letter in it is also a value other than the eCTD number.
                unit.Descendants(Ns + "submission").Single().Element(Ns + "id").Element(Ns + "item").SetAttributeValue("extension", "1234567890X");
                var application = unit.Descendants(Ns + "application").Single();
                application.AddAfterSelf(new XElement(Ns + "application"));
                // The first component's CoU is the one the PriorityNumberValidity message names; a
                // value of 0 falls below the range 1 to 999999.
                components[0].Element(Ns + "priorityNumber").SetAttributeValue("value", "0");
                // An update mode on the priority number makes the CoU's replacementOf non-enterable.
                components[1].Element(Ns + "priorityNumber").SetAttributeValue("updateMode", "R");
                // Removing derivedFrom from the first CoU leaves zero occurrences, which
                // Multiplicity2 reports at ns:component[1].
                components[0].Element(Ns + "contextOfUse").Element(Ns + "derivedFrom").Remove();
                // Without statusCode, the second CoU lacks statusCode/@code, which Required2
                // reports at ns:component[2].
                components[1].Element(Ns + "contextOfUse").Element(Ns + "statusCode").Remove();
                var category = unit.Element(Ns + "componentOf2").Element(Ns + "categoryEvent");
                // The top category is set to jp_initial, and a nested category with code
                // jp_initial_x is added. SpecifiedValue2 reports that this nested code is not one
                // of jp_initial_a, jp_initial_b or jp_initial_c.
                category.Element(Ns + "code").SetAttributeValue("code", "jp_initial");
                category.Add(new XElement(Ns + "component", new XElement(Ns + "categoryEvent",
                    new XElement(Ns + "code", new XAttribute("code", "jp_initial_x"), new XAttribute("codeSystem", "2.16.840.1.113883.3.989.5.1.3.3.1.3")))));
                // The added CoU has status "nullified", which SpecifiedValueNonEnterable reports
                // as a value that may not be entered.
                SampleRun.AddComponents(xml, SampleRun.Cou(SampleRun.Cou("50000000-0000-4000-8000-000000000009", "ich_2.3", "2.16.840.1.113883.3.989.2.2.1.1",
                    "40000000-0000-4000-8000-000000000003"), "nullified"));
                run.Save(2, xml);
                // All edits go into one save, so a single run must produce every report below.
                var results = run.Validate();

                SampleRun.AssertReported(results, MessageHeaderElement, ValidationResult.NG, "メッセージヘッダの要素が空要素ではありません。（ns:PORP_IN000001UV/ns:processingCode）");
                SampleRun.AssertReported(results, MessageHeaderElement, ValidationResult.NG, "メッセージヘッダの要素が空要素ではありません。（ns:PORP_IN000001UV/ns:acceptAckCode）");
                SampleRun.AssertReported(results, NonEnterable, ValidationResult.NG, "入力禁止の要素が入力されています。（/ns:PORP_IN000001UV/ns:respondTo）");
                SampleRun.AssertReported(results, AppearanceFrequency, ValidationResult.NG, "要素の出現数（2）が規定の条件（=1）を満たしていません。");
                SampleRun.AssertReported(results, Required, ValidationResult.NG, "必須の要素が存在しません。（", "/ns:submissionUnit/ns:id/@root）");
                SampleRun.AssertReported(results, CharacterTypeText, ValidationResult.NG, "JIS第2水準までの文字以外の使用できない文字が含まれています。「𠮷");
                SampleRun.AssertReported(results, DataLength, ValidationResult.NG, "データ長（202）が規定の範囲（1～200）外です。");
                SampleRun.AssertReported(results, CharacterTypeAlphaNumeric, ValidationResult.NG, "使用できない文字が含まれています。「1234567890X」");
                SampleRun.AssertReported(results, SpecifiedValue, ValidationResult.NG, "値が指定値「12345678901」と一致しません。");
                SampleRun.AssertReported(results, Multiplicity, ValidationResult.NG, "要素の出現数（2）が多重度（=1）を満たしていません。");
                SampleRun.AssertReported(results, PriorityNumberValidity, ValidationResult.NG, "CoU（UUID：50000000-0000-4000-8000-000000000003）のpriorityNumber@value「0」は、1～999999の範囲外です。");
                SampleRun.AssertReported(results, NonEnterable2, ValidationResult.NG, "入力禁止の要素が入力されています。（", "/ns:component[2]/ns:contextOfUse/ns:replacementOf）");
                SampleRun.AssertReported(results, Multiplicity2, ValidationResult.NG, "要素の出現数（0）が多重度（=1）を満たしていません。（", "/ns:component[1]/ns:contextOfUse/ns:derivedFrom）");
                SampleRun.AssertReported(results, Required2, ValidationResult.NG, "必須の要素が存在しません。（", "/ns:component[2]/ns:contextOfUse/ns:statusCode/@code）");
                SampleRun.AssertReported(results, SpecifiedValue2, ValidationResult.NG, "値が指定値「jp_initial_a,jp_initial_b,jp_initial_c」と一致しません。");
                SampleRun.AssertReported(results, SpecifiedValueNonEnterable, ValidationResult.NG, "入力禁止の値「nullified」");

                // Text directly under the root breaks the schema: an Error, after which no later stage runs.
                root.AddFirst("stray text");
                // The XmlParse result is an Error rather than NG.
                run.Save(2, xml);
                SampleRun.AssertReported(run.Validate(), XmlParse, ValidationResult.Error, "XMLスキーマ検証でエラーが発生しました。（");
            }
        }

        [Fact]
        public void AppearanceFrequencyReportsOnlyTheXPathsThatFail()
        {
            using (var run = new SampleRun())
            {
                // The rule's target expands to one XPath per CoU; only the first CoU holds two derivedFrom elements.
                var xml = run.Xml(2);
                var derivedFrom = xml.Root.Descendants(Ns + "derivedFrom").First();
                // The XElement copy constructor clones the whole derivedFrom subtree, so the first
                // CoU ends up with two identical derivedFrom elements.
                derivedFrom.AddAfterSelf(new XElement(derivedFrom));
                run.Save(2, xml);
                // The SQL is passed to the run together with the validation. It points the rule's
                // VERIFICATION_TARGET at derivedFrom, with ",component" after the path.
                var results = run.Validate(ruleSql: "UPDATE CHECK_RULE SET VERIFICATION_TARGET = '/ns:PORP_IN000001UV/ns:controlActProcess/ns:subject/ns:submissionUnit/ns:component/ns:contextOfUse/ns:derivedFrom,component' WHERE CHECK_RULE_ID = " + AppearanceFrequency);

                SampleRun.AssertReported(results, AppearanceFrequency, ValidationResult.NG, "要素の出現数（2）が規定の条件（=1）を満たしていません。（", "ns:component[1]/");
                // The second CoU still has one derivedFrom, so no message may carry its path.
                Assert.DoesNotContain(results[AppearanceFrequency].ErrorMessage, m => m.Contains("ns:component[2]/"));
            }
        }
    }
}
