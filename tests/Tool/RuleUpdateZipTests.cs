/*
 * Builds a settings zip that holds two CSV tables in sub-folders and the window setting XML at its
 * root, then applies it twice to a copied database through Apply. The first pass is rolled back to
 * prove that every table returns to its shipped rows. The second is committed to check the
 * replaced rows and the groups reported. Rows flattens the three tables into ordered strings, so
 * before and after compare as plain lists.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;
using lanvaRen.Tool;
using lanvaRen.Tool.Models;
using lanvaRen.Tool.Models.DbReplace;
using Xunit;

namespace lanvaRen.Tests.Tool
{
    public class RuleUpdateZipTests
    {
        /// <summary>
        /// The audit tail shared by every CSV row: its leading comma closes the last data field,
        /// and six fields follow for the create and update columns. The X given as create function
        /// id is not kept, because the expected rows carry a fixed id in its place.
        /// </summary>
        private const string Audit = ",user1,X,2026/08/01 0:00:00,,,";

        [Fact]
        public void PackageReplacesTablesInOneTransaction()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                var zipPath = Path.Combine(dir, "settings.zip");
                using (var zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                {
                    // Entries are matched on their name only, whatever the folder.
                    Add(zip, "rules/check_function.csv", "CHECK_FUNCTION_ID,NAME,CATEGORY,CHECK_IMPLEMENTATION_CLASS,PARAMETER,CREATE_USER_ID,CREATE_FUNCTION_ID,CREATE_DATE,UPDATE_USER_ID,UPDATE_FUNCTION_ID,UPDATE_DATE\r\n"
                        + "54,PDF注釈チェック,1,PdfAnnotation," + Audit + "\r\n"
                        + "55,ファイル名チェック,2,FileName," + Audit + "\r\n");
                    Add(zip, "cv_code/cv_code.csv", "CV_ID,CODE_VALUE,KEYWORD_TYPE_2,DISPLAY_NAME,DISPLAY_NAME_EN,DISPLAY_NAME_JP,CREATE_USER_ID,CREATE_FUNCTION_ID,CREATE_DATE,UPDATE_USER_ID,UPDATE_FUNCTION_ID,UPDATE_DATE\r\n"
                        + "7,jp_ctd,,申請,Application,申請" + Audit + "\r\n");
                    Add(zip, Define.SetWindowName, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><businessTypes>"
                        + "<add 業務種別コード=\"01\" 業務種別名=\"新医薬品\" /><add 業務種別コード=\"09\" 業務種別名=\"試験用\" /></businessTypes>"
                        + "<validationRule updatedAt=\"2026/09/01\" /></configuration>");
                }

                using (var db = TestDatabase.Create())
                {
                    // The shipped rows of all three tables.
                    var before = Rows(db.Access);
                    // The first word of each row string is its table name, so three distinct names
                    // show that the shipped database has rows in every table to be replaced.
                    Assert.Equal(3, before.Select(r => r.Split(' ')[0]).Distinct().Count());

                    Apply(zipPath, dir, db.Access);
                    // Apply begins a transaction and leaves it open. Rolling back must restore all
                    // three tables, which shows that every delete and insert ran inside it.
                    db.Access.Rollback();
                    Assert.Equal(before, Rows(db.Access));

                    var groups = Apply(zipPath, dir, db.Access);
                    db.Access.Commit();
                    // Only the two CSV tables add a group; the business-type replacement adds
                    // none.
                    Assert.Equal(new[] { Define.RulesGroup, Define.CvGroup }, groups.OrderBy(g => g));
                    Assert.Equal(new[]
                    {
                        "CHECK_FUNCTION 54 PDF注釈チェック EV4-IN-01",
                        "CHECK_FUNCTION 55 ファイル名チェック EV4-IN-01",
                        "CV_CODE 7 jp_ctd 申請 EV4-IN-01",
                        "BUSINESS_TYPE 01 新医薬品 EV4-IN-01",
                        "BUSINESS_TYPE 09 試験用 EV4-IN-01",
                    }, Rows(db.Access));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static void Add(ZipArchive zip, string name, string text)
        {
            // The CSV entries are written as Shift_JIS and the XML as UTF-8 without a byte order
            // mark, so the Japanese names in each kind of entry are stored in that encoding.
            var encoding = name.EndsWith(".csv") ? Encoding.GetEncoding("SHIFT_JIS") : new UTF8Encoding(false);
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), encoding))
            {
                writer.Write(text);
            }
        }

        /// <summary>Entry by entry, as RuleUpdate.RegistZipArchive does; returns the groups updated.</summary>
        private static HashSet<int> Apply(string zipPath, string tempPath, DBAccess dbAccess)
        {
            var groups = new HashSet<int>();
            using (var archive = ZipFile.OpenRead(zipPath))
            {
                dbAccess.Begin();
                var dbInsertList = new DbInsertList();
                foreach (var entry in archive.Entries)
                {
                    if (entry.Name.Equals(Define.SetWindowName))
                    {
                        var path = Path.Combine(tempPath, entry.Name);
                        // The XML is extracted to a file because the business-type replacement
                        // takes a path; overwrite is on because Apply runs twice into the same
                        // folder.
                        entry.ExtractToFile(path, true);
                        new ReplaceDbBusinessType().UpdateDb(path, dbAccess, Define.FunctionId.RuleUpdate);
                    }
                    // Table replacements read the zip entry directly, and every one whose file
                    // name matches updates the database and records its group.
                    foreach (var cell in dbInsertList.ReplaceDbs.Where(row => row.FileName.Equals(entry.Name)))
                    {
                        cell.UpdateDb(entry, dbAccess);
                        groups.Add(cell.DbGroup);
                    }
                }
            }
            return groups;
        }

        private static List<string> Rows(DBAccess dbAccess)
        {
            // Each table is sorted by its key, so equality with the expected list does not depend
            // on the order in which the query returns rows.
            return new CheckFunctionDAO(dbAccess).SelectAll().OrderBy(r => r.CheckFunctionId)
                    .Select(r => $"CHECK_FUNCTION {r.CheckFunctionId} {r.Name} {r.CreateFunctionId}")
                .Concat(new CvCodeDAO(dbAccess).SelectAll().OrderBy(r => r.CodeValue)
                    .Select(r => $"CV_CODE {r.CvId} {r.CodeValue} {r.DisplayName} {r.CreateFunctionId}"))
                .Concat(new BusinessTypeDAO(dbAccess).SelectAll().OrderBy(r => r.Type)
                    .Select(r => $"BUSINESS_TYPE {r.Type} {r.Name} {r.CreateFunctionId}"))
                .ToList();
        }
    }
}
