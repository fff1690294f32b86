/*
 * Replays how the main window records a validation run in a copied database. It reads the next run
 * number, then inserts one execution row and one result row per sequence in a single transaction.
 * It then reads the rows back and checks the run number, the stored end time and the named
 * results.
 */
using System;
using System.Linq;
using lanvaRen.DB.Model;
using lanvaRen.Tool;
using lanvaRen.Tool.Controllers;
using lanvaRen.Tool.Util;
using Xunit;

namespace lanvaRen.Tests.Tool
{
    public class RecordingTests
    {
        [Fact]
        public void RunIsRecordedUnderTheNextRunNumberAndReadBackWithNames()
        {
            using (var db = TestDatabase.Create())
            {
                const string ectd = "12345678901";
                var jikkou = new KenshoJikkouDataAccess(db.Access);
                var kekka = new KenshoKekkaDataAccess(db.Access);
                // As MainWindow.SelectRenban computes it.
                int NextRenban() => CharactorConversion.StringToInt(jikkou.SelectMaxRenban(ectd)["MAXRENBAN"].ToString()) + 1;
                // Builds a result row of run 1; only the sequence and the edition, life-cycle and
                // result codes differ between the two rows inserted below.
                MVerficationResultStorage Result(int seq, string edition, string lifeCycle, string result) => new MVerficationResultStorage
                {
                    EctdReceptionNumber = ectd, SerialNumber = 1, SubmissionSerialNumber = seq, FirstEditionRevised = edition,
                    LifeCycleType = lifeCycle, ValidationResult = result, CreateFunctionId = Define.FunctionId.MainWindow
                };

                // Expecting 1 on an empty table means the max read back converts to 0 before one
                // is added.
                Assert.Equal(1, NextRenban());

                // As MainWindow.StartValidate: one run row and a row per sequence, in one transaction.
                db.Access.Begin();
                jikkou.Insert(new MVerficationExecutionManagement
                {
                    EctdReceptionNumber = ectd, SerialNumber = 1, BusinessType = "01", ApplicationDate = new DateTime(2026, 8, 1),
                    VerficationMode = "1", PdfAnnotationCheck = "2", VerficationStartDate = new DateTime(2026, 8, 1, 10, 0, 0),
                    VerficationEndDate = new DateTime(2026, 8, 1, 10, 5, 0, 123), CreateFunctionId = Define.FunctionId.MainWindow
                });
                kekka.Insert(Result(1, "1", "2", "1"));
                kekka.Insert(Result(2, "2", "1", "3"));
                db.Access.Commit();

                // The max is now 1, so a further run would get number 2.
                Assert.Equal(2, NextRenban());

                // The end time goes through @enddate.
                var command = db.Access.GetConnection().CreateCommand();
                command.CommandText = "SELECT VERFICATION_END_DATE FROM VERFICATION_EXECUTION_MANAGEMENT WHERE ECTD_RECEPTION_NUMBER = @ectd";
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@ectd";
                parameter.Value = ectd;
                command.Parameters.Add(parameter);
                // The DateTime parameter comes back as text with three fractional digits of
                // seconds, so the 123 milliseconds of the end time must survive the write.
                Assert.Equal("2026-08-01 10:05:00.123", command.ExecuteScalar());

                var rows = kekka.SelectValidationResult(ectd, 1).OrderBy(r => r.SubmissionSerialNumber).ToList();
                Assert.Equal(new int?[] { 1, 2 }, rows.Select(r => r.SubmissionSerialNumber));
                // The codes inserted as strings come back as display names, so the query maps each
                // code to its name.
                Assert.Equal(new[] { "初版", "改訂" }, rows.Select(r => r.FirstEditionReviced));
                Assert.Equal(new[] { "申請ライフサイクル", "回答ライフサイクル" }, rows.Select(r => r.LifeCycleType));
                Assert.Equal(new[] { "OK", "NG" }, rows.Select(r => r.ValidationResult));
                // Run 2 has no rows, so the query filters on the run number as well as the
                // reception number.
                Assert.Empty(kekka.SelectValidationResult(ectd, 2));
            }
        }
    }
}
