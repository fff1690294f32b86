/*
 * Checks two things in the database: the generic-code rows that give the display names of the
 * validation modes and of the PDF-check choices, and that the database assigns the keys of
 * RULE_CAPTURE rows.
 */
using System;
using System.Linq;
using lanvaRen.DB.DAO;
using lanvaRen.Tool.Controllers;
using Xunit;

namespace lanvaRen.Tests.Database
{
    public class ToolTablesTests
    {
        [Fact]
        public void StartupReadsTheDisplayTextsOfModeAndPdfCheck()
        {
            using (var db = TestDatabase.Create())
            {
                // As MainWindow.SelectData looks them up.
                var codes = new GenericCodeDAO(db.Access).SelectAll(null, null);
                // Returns null when no row matches both the code ID and the value, so a missing
                // row fails the Equal below instead of throwing.
                string Name(string id, string value) => codes.Find(c => c.CodeId == id && c.CodeValue == value)?.CodeName;

                Assert.Equal("全量", Name(Common.Constants.KenshoMode.ID, "1"));
                Assert.Equal("最新分", Name(Common.Constants.KenshoMode.ID, "2"));
                Assert.Equal("する", Name(Common.Constants.PdfAnnotaionCheck.ID, "1"));
                Assert.Equal("しない", Name(Common.Constants.PdfAnnotaionCheck.ID, "2"));
            }
        }

        [Fact]
        public void RuleUpdateRecordsGetTheirKeyFromTheDatabase()
        {
            using (var db = TestDatabase.Create())
            {
                // RULE_CAPTURE rows get their key from the database.
                new LatestRuleDataAccess(db.Access).InsertLatestRuleUpdateDate(DateTime.Now, "1", "EV4-IN-01");
                new LatestRuleDataAccess(db.Access).InsertLatestRuleUpdateDate(DateTime.Now, "2", "EV4-IN-01");
                var keys = new RuleCaptureDAO(db.Access).SelectAll(null, null).Select(r => r.Pkey).ToList();
                // The two inserts must yield keys 1 and 2; sorting first keeps the check
                // independent of row order.
                Assert.Equal(new decimal?[] { 1, 2 }, keys.OrderBy(k => k));
            }
        }
    }
}
