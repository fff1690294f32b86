/*
 * Validates sequence 2 of a copied sample submission after extending its XML and the database. It
 * then checks the seven structure pages the report writes, first into a folder and then, with
 * compression on, into a single zip. The additions are a species keyword and an extra active
 * context of use. That context's document exists only in LATEST_DOCUMENT, stored under two eCTD
 * numbers. Page array indexes follow Pages, so pages[5] is the _CoU(new) page. The copy's parent
 * folder is deleted in finally, even when an assertion fails.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Dapper;
using lanvaRen.Common.Constants;
using lanvaRen.Validator;
using Xunit;

namespace lanvaRen.Tests.Report
{
    public class StructureReportTests
    {
        /// <summary>
        /// Name suffixes of the seven pages, appended to the eCTD number and "_2"; the empty first
        /// entry is the page with no suffix.
        /// </summary>
        private static readonly string[] Pages = { "", "_review", "_applicationReference", "_keywordDefinition", "_document", "_CoU(new)", "_CoU(hist)" };

        [Fact]
        public void StructurePagesShowTheSubmissionAndComeInOneZipWhenCompressed()
        {
            var ectdFolder = Sample.Copy();
            var work = Path.GetDirectoryName(ectdFolder);
            try
            {
                using (var db = TestDatabase.Create())
                {
                    // Sequence 2 gets a species keyword on its ich_2.3.p CoU, named in CV_CODE unlike its code, and
                    // an active CoU whose document is not in the submission (reused, so deep-copied by its checker) but stored for two eCTDs, so its
                    // look-up must stop at one row.
                    db.Access.Connection.Execute(@"INSERT INTO CV_CODE (CV_ID, CODE_VALUE, DISPLAY_NAME) VALUES (6, 'sp-rat', 'Laboratory rat');
INSERT INTO LATEST_DOCUMENT (DOCUMENT_ID, ECTD_NUMBER, REFERENCE_PATH) VALUES ('40000000-0000-4000-8000-000000000099', '12345678901', 'm2/24-nonclin-over/stored.pdf'), ('40000000-0000-4000-8000-000000000099', '12345678902', 'm2/24-nonclin-over/stored.pdf');");
                    var xmlPath = Path.Combine(ectdFolder, "2", "submissionunit.xml");
                    // Replace changes every occurrence: each </referencedBy> gets the sp-rat
                    // keyword after it, and the new component is inserted before each
                    // "<componentOf1 "; with no match the file stays unchanged.
                    File.WriteAllText(xmlPath, File.ReadAllText(xmlPath)
                        .Replace("</referencedBy>", "</referencedBy><referencedBy typeCode=\"REFR\"><keyword classCode=\"OBS\" moodCode=\"EVN\"><code code=\"sp-rat\" codeSystem=\"2.16.840.1.113883.3.989.2.2.1.7\"/></keyword></referencedBy>")
                        .Replace("<componentOf1 ", "<component typeCode=\"COMP\"><priorityNumber value=\"3000\"/><contextOfUse classCode=\"ACT\" moodCode=\"EVN\"><id root=\"50000000-0000-4000-8000-000000000099\"/><code code=\"ich_2.4\" codeSystem=\"2.16.840.1.113883.3.989.2.2.1.1\"/><statusCode code=\"active\"/>"
                            + "<derivedFrom typeCode=\"DRIV\"><documentReference classCode=\"DOC\" moodCode=\"EVN\"><id root=\"40000000-0000-4000-8000-000000000099\"/></documentReference></derivedFrom></contextOfUse></component><componentOf1 "));

                    var lib = new ValidationLib();
                    var root = Sample.Root(ectdFolder);
                    var result = Sample.Validate(lib, db, ectdFolder);
                    Assert.NotNull(result);

                    var folder = Path.Combine(work, "structure");
                    // The trailing false writes the pages as separate files into folder; the later
                    // call with true writes one zip instead.
                    lib.OutputValidationReport(result, root, Path.Combine(work, "result"), db.Access, folder, false);
                    // Page names follow eCTD number, "_2", suffix and ".html", so the review page
                    // is the eCTD number followed by "_2_review.html".
                    var pages = Pages.Select(page => File.ReadAllText(Path.Combine(folder, $"{Sample.EctdNumber}_2{page}.html"))).ToArray();

                    Assert.All(pages, page => Assert.Contains(Sample.EctdNumber, page));
                    Assert.Contains("30000000-0000-4000-8000-000000000001", pages[0]);
                    Assert.Contains("20000000-0000-4000-8000-000000000001", pages[0]);
                    Assert.Contains("S0001", pages[1]);
                    Assert.Contains("kw-product-1", pages[3]);
                    Assert.Contains("m2/23-qos/qos.pdf", pages[4]);
                    Assert.Contains("c2aa5ddda50ee45fe46b4866e00a06cdd89508ce99ce7ccf04ded4b0302775c3", pages[4]);
                    // The latest CoUs show their keyword with its CV name and the document they refer to.
                    Assert.Contains("50000000-0000-4000-8000-000000000004", pages[5]);
                    // "Laboratory rat" can only come from the CV_CODE row inserted above, because
                    // the XML carries only the code sp-rat.
                    Assert.Contains("Laboratory rat", pages[5]);
                    Assert.Contains("m2/23-qos/qos.pdf", pages[5]);
                    // This path exists only in LATEST_DOCUMENT, so finding it shows that the added
                    // CoU's document was looked up there.
                    Assert.Contains("m2/24-nonclin-over/stored.pdf", pages[5]);
                    // The history lists the CoUs of both sequences.
                    Assert.Contains("50000000-0000-4000-8000-000000000001", pages[6]);
                    Assert.Contains("Laboratory rat", pages[6]);

                    var zipFolder = Path.Combine(work, "zipped");
                    lib.OutputValidationReport(result, root, Path.Combine(work, "result"), db.Access, zipFolder, true);
                    using (var zip = ZipFile.OpenRead(Directory.GetFiles(zipFolder).Single()))
                    {
                        // The zip must hold exactly the seven page names, at its root, with none
                        // missing and none extra.
                        Assert.Equal(Pages.Select(page => $"{Sample.EctdNumber}_2{page}.html").OrderBy(n => n), zip.Entries.Select(e => e.FullName).OrderBy(n => n));
                    }
                }
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }
    }
}
