/*
 * Tests the rule tables of a test database through the rule-loading code. Across every filter
 * combination, the created checkers must together cover each checker class in the Checker
 * namespace except the outer-AP ones. Each created rule must also carry an allowed result level
 * and a known function kind. Further tests check precondition parameters that SQL inserts
 * directly. The last test reads a check_rule.csv zip entry whose flags are all empty and queries
 * the rule it loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Dapper;
using lanvaRen.Common.Constants;
using lanvaRen.Tool.Models.DbReplace;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl;
using Xunit;

namespace lanvaRen.Tests.Database
{
    public class RuleTablesTests
    {
        // Checkers that need the outer-AP tables; their rules carry TOOL_DISABLED_FLAG = 1.
        private static readonly string[] OuterApCheckers =
        {
            "ARReferenceValidityAccepted", "ARReferenceValidityApproved", "DocumentReuseValidityOutsideApplication",
            "SubmissionCodeValidity", "UniqueBetweenAPs",
        };

        [Fact]
        public void RuleQueryCreatesEveryCheckerTheToolRuns()
        {
            using (var db = TestDatabase.Create())
            {
                // The names of all AbstractCheckRuleBase subclasses in the Checker namespace; the
                // loops below must create all of them except the outer-AP checkers.
                var checkers = typeof(AbstractCheckRuleBase).Assembly.GetTypes()
                    .Where(t => t.Namespace == "lanvaRen.Validator.ValidateControl.Checker" && t.IsSubclassOf(typeof(AbstractCheckRuleBase)))
                    .Select(t => t.Name).ToList();
                var created = new HashSet<string>();

                // Every filter combination SingleValidation and PdfAnnotationCheck pass in the Tool's mode.
                foreach (var businessType in new[] { BusinessType.NewDrug, BusinessType.Other, BusinessType.Regenerative })
                foreach (var pdf in new[] { false, true })
                foreach (var reception in new[] { "1", "2" })
                foreach (var ectdType in new[] { "jp_initial_a", "jp_initial_b", "jp_initial_c" })
                foreach (var lifeCycle in new[] { "jp_ctd", "jp_response" })
                {
                    // A new factory is built for each combination, with mostly empty or null
                    // arguments and the test database's access object.
                    var factory = new CheckRuleFactory("", new List<string>(), "", null, 1, "", null, db.Access, false, null);
                    var rules = factory.Create(DateTime.Today, reception, ectdType, lifeCycle, null, pdf, businessType);

                    // When pdf is true, every created rule must be PdfAnnotation, and when it is
                    // false, none may be, so the PDF check never mixes with the other rules.
                    Assert.All(rules, r => Assert.Equal(pdf, r.GetType().Name == "PdfAnnotation"));
                    // Each rule's level must be Information, NG or Error, so Warning and
                    // Confirmation must not come from the rule tables.
                    Assert.All(rules, r => Assert.Contains(r.CheckRuleInfoDto.ErrorKubun, new[] { ValidationResult.Information, ValidationResult.NG, ValidationResult.Error }));
                    Assert.All(rules, r => Assert.True(CheckDefine.HonFuncType.ContainsKey(r.CheckRuleInfoDto.CheckFuncKubun)));
                    created.UnionWith(rules.Select(r => r.GetType().Name));
                }

                // The union over 3×2×2×3×2 = 72 combinations must equal the checker list minus the
                // five outer-AP names exactly, so either a missing checker or an extra name fails.
                Assert.Equal(checkers.Except(OuterApCheckers).OrderBy(n => n), created.OrderBy(n => n));

                // The Tool offers the PDF annotation check when this query finds function 54 (MainWindow.PdfCheckOnOffCheck).
                var pdfRules = new CheckRuleDataAccess(db.Access).SelectCheckRuleHonCheck(DateTime.Today, "", "", "", true, false, BusinessType.GenericDrug);
                // With empty reception, eCTD type and life cycle and the PDF flag set, exactly one
                // rule may come back for the generic-drug business type.
                Assert.Equal("PdfAnnotation", Assert.Single(pdfRules).CheckFuncClass);

                // Parameters reach the checker in sequence order, and the outer-AP rules come back when that check is on.
                var withOuter = new CheckRuleDataAccess(db.Access).SelectCheckRuleHonCheck(DateTime.Today, "2", "jp_initial_a", "jp_ctd", false, true, BusinessType.NewDrug);
                // Assert.Equal compares element by element, so the order of the two parameters
                // matters as well as their values.
                Assert.Equal(new[] { "submissionunit.xml", "sha256.txt" }, withOuter.Single(r => r.CheckFuncClass == "ChecksumSubmissionUnit").CheckRuleParameterDtoList.Select(p => p.Parameter));
                // Subset checks that its second set lies within its first: all five outer-AP names
                // must be among the returned classes, and other rules may appear besides.
                Assert.Subset(new HashSet<string>(withOuter.Select(r => r.CheckFuncClass)), new HashSet<string>(OuterApCheckers));
            }
        }

        [Fact]
        public void PreconditionRuleParametersComeBackUnderTheirOwnSequence()
        {
            using (var db = TestDatabase.Create())
            {
                // A precondition of rule 26 with two parameters.
                db.Access.Connection.Execute(@"INSERT INTO PRECONDITION_RULE (PRECONDITION_RULE_ID, CHECK_RULE_ID, PRE_CHECK_FUNCTION_ID) VALUES (1, 26, 26);
INSERT INTO PRECONDITION_RULE_PARAMETER (PRECONDITION_RULE_ID, PRECONDITION_RULE_PARAMETER_SEQUENCE, HISTORY_ID, PARAMETER) VALUES (1, 1, 1, 'P-ONE'), (1, 2, 1, 'P-TWO');
INSERT INTO PRECONDITION_RULE_PARAMETER_DETAIL (PRECONDITION_RULE_ID, PRECONDITION_RULE_PARAMETER_SEQUENCE) VALUES (1, 1), (1, 2);");

                // Assert.Single fails on zero rules or several, so these filters must yield
                // exactly one rule, whose parameter list is then checked.
                var rule = Assert.Single(new CheckRuleDataAccess(db.Access).SelectCheckRulePreCheck(DateTime.Today, "", "", "", false, false, BusinessType.NewDrug));
                // Each parameter is turned into ParameterNo:Parameter, so "1:P-ONE" shows that
                // sequence 1 became the number and P-ONE the value, in sequence order.
                Assert.Equal(new[] { "1:P-ONE", "2:P-TWO" }, rule.CheckRuleParameterDtoList.Select(p => p.ParameterNo + ":" + p.Parameter));
            }
        }

        [Fact]
        public void RuleFromSettingsUpdateWithoutFlagsRunsInTheTool()
        {
            using (var db = TestDatabase.Create())
            using (var zip = new MemoryStream())
            {
                // A check_rule.csv row that leaves every flag empty, as the settings-data update reads it.
                using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                using (var writer = new StreamWriter(archive.CreateEntry("check_rule.csv").Open(), Encoding.GetEncoding("SHIFT_JIS")))
                {
                    // A header row of 29 placeholder names, c0 to c28, as wide as the data row
                    // below.
                    writer.WriteLine(string.Join(",", Enumerable.Range(0, 29).Select(i => "c" + i)));
                    // The first twelve fields have 11 commas between them; 17 more commas add 17
                    // empty fields, giving 29 fields as in the header.
                    writer.WriteLine("26,26,EV4-0026,26,,フォルダ,空フォルダ,,,,0,0" + new string(',', 17));
                }
                // The create-mode archive was opened with leaveOpen true, so the same MemoryStream
                // can be read again once that archive has been disposed.
                using (var archive = new ZipArchive(zip, ZipArchiveMode.Read))
                {
                    new ReplaceDbCheckRule().UpdateDb(archive.GetEntry("check_rule.csv"), db.Access);
                }

                foreach (var reception in new[] { "1", "2" })
                foreach (var ectdType in new[] { "jp_initial_a", "jp_initial_b", "jp_initial_c" })
                foreach (var lifeCycle in new[] { "jp_ctd", "jp_response" })
                {
                    var rules = new CheckRuleDataAccess(db.Access).SelectCheckRuleHonCheck(DateTime.Today, reception, ectdType, lifeCycle, false, false, BusinessType.NewDrug);
                    // In all 12 combinations, the query must return exactly one rule, EmptyFolder,
                    // so a row with empty flags is selected under every combination.
                    Assert.Equal("EmptyFolder", Assert.Single(rules).CheckFuncClass);
                }
            }
        }
    }
}
