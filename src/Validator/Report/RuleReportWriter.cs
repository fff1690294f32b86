/*
 * Builds the validation-rule CSV for one validation run. Write fills an anonymous model with
 * preformatted header values and two computed strings, renders the embedded RuleCsv template with
 * RazorEngine, and passes the text to the injected IReportWriter. The rule table is produced first
 * as a Shift_JIS CSV string by a local function and placed into the model, so the template only
 * positions it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using lanvaRen.Common.Constants;
using lanvaRen.Validator.Result;
using log4net;
using RazorEngine.Configuration;
using RazorEngine.Templating;
using static lanvaRen.Validator.Report.ValidationReport.Templates;

namespace lanvaRen.Validator.Report
{
    /// <summary>
    /// バリデーションルール出力処理
    /// </summary>
    public class RuleReportWriter
    {
        private readonly ILog logger;
        private readonly IReportWriter textWriter;

        public RuleReportWriter(IReportWriter textWriter, ILog logger = null)
        {
            this.textWriter = textWriter;
            this.logger = logger;
        }

        /// <summary>
        /// バリデーションルールを書き込む
        /// </summary>
        /// <param name="totalValidationResult"></param>
        /// <param name="lifeCycle"></param>
        public void Write(TotalValidationResult totalValidationResult, LifeCycle? lifeCycle)
        {
            // The same Shift_JIS encoding builds the CSV body in memory and writes the final file,
            // so the text decoded from the stream is re-encoded in the same character set.
            var encoding = Encoding.GetEncoding("Shift_JIS");

            logger?.Info("バリデーションルール(CSV)を出力するための情報を集計中...");
            // Both local functions run here, while the model is being built and before the
            // template is compiled.
            var model = new
            {
                CreateDate = $"{totalValidationResult.ImportStartTime:yyyy/MM/dd HH:mm}", // 出力日時
                ValidationBaseDate = $"{totalValidationResult.ValidationBaseDate:yyyy/MM/dd}",    // バリデーション基準日
                BaseDate = $"{totalValidationResult.StartDate:yyyy/MM/dd}",                       // テーブル基準日
                EctdId = totalValidationResult.EctdNumber,                                        // eCTD番号
                RevisionNo = totalValidationResult.SequenceNumber,                                // シーケンス番号
                LifeCycle = LifeCycleMap.GetName(lifeCycle),                                      // ライフサイクル
                TotalResult = GetTotalResult(),                                                   // 警告表示総合結果
                CheckRuleData = GetCheckRuleData(),     // チェックルール
            };
            using (var service = RazorEngineService.Create(TemplateServiceConfigurations.Text))
            {
                logger?.Info("バリデーションルール(CSV)を出力開始");

                // The template is stored as UTF-8 bytes and decoded before compiling; the key
                // names the compiled template inside this service, which is disposed when the
                // using block ends.
                var resultText = service.RunCompile(Encoding.UTF8.GetString(RuleCsv), "ValidationReportRuleCsv", null, model);

                // For eCTD number ABC and sequence 0003, the file name is ABC_0003_rules.csv.
                var outputFileName = $"{totalValidationResult.EctdNumber}_{totalValidationResult.SequenceNumber}_rules.csv";
                textWriter.WriteAllText(outputFileName, resultText, encoding);
                logger?.Info("バリデーションルール(CSV)を出力完了");
            }

            string GetTotalResult()
            {
                var r = totalValidationResult.ValidationResult.TotalResult;
                // An Information total is shown as the OK-information label, and any other type is
                // shown by its own Name.
                return r.Type == ValidationResult.Information ? ValidationResult.OKInformation : r.Name;
            }

            string GetCheckRuleData()
            {
                using (var memoryStream = new MemoryStream())
                using (var sw = new StreamWriter(memoryStream, encoding))
                {
                    // HasHeaderRecord is false because otherwise WriteRecords would emit the
                    // anonymous type's property names; the Japanese titles are written by hand
                    // instead.
                    var config = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
                    {
                        Delimiter = ",",
                        HasHeaderRecord = false,
                    };
                    using (var csv = new CsvWriter(sw, config))
                    {
                        // There are sixteen titles, in the same order as the sixteen projected
                        // properties below, so adding a column means changing both lists.
                        csv.WriteField(new[]
                        {
                            "チェックルールID",
                            "対応するチェック項目一覧ID",
                            "対象要素",
                            "エラー区分",
                            "パラメータ１",
                            "パラメータ２",
                            "パラメータ３",
                            "パラメータ４",
                            "パラメータ５",
                            "パラメータ６",
                            "事前条件パラメータ１",
                            "事前条件パラメータ２",
                            "事前条件パラメータ３",
                            "事前条件パラメータ４",
                            "事前条件パラメータ５",
                            "事前条件パラメータ６",
                        });
                        csv.NextRecord();
                        // Each rule becomes one row. ElementAtOrDefault returns null past the end,
                        // so a rule with two parameters fills two fields and leaves four empty,
                        // and any seventh parameter is not written. An error code that GetVO does
                        // not resolve also gives an empty field.
                        csv.WriteRecords(totalValidationResult.CheckRuleInfoList.Select(c => new
                        {
                            c.CheckRuleID,
                            c.CheckRuleNotificationID,
                            c.TargetElement,
                            ErrorKubun = ValidationResult.GetVO(c.ErrorKubun)?.Name,
                            RuleParameter1 = c.CheckRuleParameterDtoList.ElementAtOrDefault(0)?.Parameter,
                            RuleParameter2 = c.CheckRuleParameterDtoList.ElementAtOrDefault(1)?.Parameter,
                            RuleParameter3 = c.CheckRuleParameterDtoList.ElementAtOrDefault(2)?.Parameter,
                            RuleParameter4 = c.CheckRuleParameterDtoList.ElementAtOrDefault(3)?.Parameter,
                            RuleParameter5 = c.CheckRuleParameterDtoList.ElementAtOrDefault(4)?.Parameter,
                            RuleParameter6 = c.CheckRuleParameterDtoList.ElementAtOrDefault(5)?.Parameter,
                            PreRuleParameter1 = c.PreCheckRuleParameterDtoList.ElementAtOrDefault(0)?.Parameter,
                            PreRuleParameter2 = c.PreCheckRuleParameterDtoList.ElementAtOrDefault(1)?.Parameter,
                            PreRuleParameter3 = c.PreCheckRuleParameterDtoList.ElementAtOrDefault(2)?.Parameter,
                            PreRuleParameter4 = c.PreCheckRuleParameterDtoList.ElementAtOrDefault(3)?.Parameter,
                            PreRuleParameter5 = c.PreCheckRuleParameterDtoList.ElementAtOrDefault(4)?.Parameter,
                            PreRuleParameter6 = c.PreCheckRuleParameterDtoList.ElementAtOrDefault(5)?.Parameter,
                        }));
                        // The StreamWriter buffers its output, and without this flush ToArray
                        // would miss the tail of the CSV.
                        sw.Flush();

                        // The bytes are decoded with the same encoding that wrote them, so the
                        // returned string matches the CSV content.
                        return encoding.GetString(memoryStream.ToArray());
                    }
                }
            }
        }
    }
}
