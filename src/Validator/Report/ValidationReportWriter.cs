/*
 * Turns a total validation result into a set of report files. It writes an HTML summary page, one
 * HTML detail page per check-function category, and a Shift_JIS CSV, all through the injected
 * report writer. Write joins each error with its check rule, then groups the joined errors into
 * categories. The categories start as seven fixed ones whose names are filled in from a database
 * code table. The summary model is built once and shared by all three outputs, and the detail
 * pages run in the same Razor service as the summary page. Detail file names and anchors come from
 * two helpers, so the summary links match the detail files.
 */
using CsvHelper;
using CsvHelper.Configuration;
using lanvaRen.Common.Constants;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;
using lanvaRen.DB.Model;
using lanvaRen.Validator.Result;
using lanvaRen.Validator.Report.ValidationReport;
using log4net;
using RazorEngine;
using RazorEngine.Configuration;
using RazorEngine.Templating;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace lanvaRen.Validator.Report
{
    public class ValidationReportWriter
    {
        /// <summary>
        /// Receives every generated file as a relative name, its text and an encoding; where the
        /// files end up depends on this writer.
        /// </summary>
        private readonly IReportWriter reportWriter;

        /// <summary>
        /// The error types shown in every report, sorted by ErrorLevel rather than by the order
        /// listed. The OrderBy is deferred, so the sort runs again on each enumeration. This
        /// sequence sets the column order on the summary page, the section order on detail pages
        /// and the per-type blocks of the CSV.
        /// </summary>
        private readonly IEnumerable<ValidationResult.VO> outputErrorTypes = new List<ValidationResult.VO>
            {
                ValidationResult.VOs.Information,
                ValidationResult.VOs.Warning,
                ValidationResult.VOs.Confirmation,
                ValidationResult.VOs.NG,
                ValidationResult.VOs.Error,
            }
            .OrderBy(e => e.ErrorLevel);

        /// <summary>
        /// May be null; every log call uses the null-conditional operator, so a writer built
        /// without a logger simply skips logging.
        /// </summary>
        private readonly ILog logger;

        public ValidationReportWriter(IReportWriter reportWriter, ILog logger = null)
        {
            this.reportWriter = reportWriter;
            this.logger = logger;
        }

        /// <summary>
        /// Builds the category list, the joined errors, the groups and the summary model, then
        /// writes the summary page, the detail pages and the CSV in that order. The LINQ queries
        /// are deferred, so each output re-runs them when it enumerates.
        /// </summary>
        public void Write(
            TotalValidationResult totalValidationResult,
            LifeCycle? lifeCycle,
            bool coverLetterExists,
            DBAccess dbAccess
            )
        {
            var ectdNumber = totalValidationResult.EctdNumber;
            var sequenceNumber = totalValidationResult.SequenceNumber;

            logger?.Info("検証レポートの出力を開始");

            // The fixed categories take Orders 1 to 7. Order sorts the groups and also names the
            // detail files, so each category needs its own Order value.
            var checkFuncCategories = new List<CheckFuncCategory>
            {
                new CheckFuncCategory(CheckFuncType.ComponentIndepend, 1),
                new CheckFuncCategory(CheckFuncType.XmlParse, 2),
                new CheckFuncCategory(
                    CheckFuncType.MessageCheck.Code,
                    CheckFuncType.MessageCheck.Name,
                    3,
                    CheckFuncType.MessageCheck.Includes
                ),
                new CheckFuncCategory(CheckFuncType.ComponentPath, 4),
                new CheckFuncCategory(CheckFuncType.ComponentAlone, 5),
                new CheckFuncCategory(CheckFuncType.LogicalLifeCycle, 6),
                new CheckFuncCategory(CheckFuncType.ComponentLifeCycle, 7),
            };
            {
                // Reads the generic codes whose CODE_ID is CheckFuncType.ID. They supply display
                // names for categories built without one.
                var genericCodes = new GenericCodeDAO(dbAccess).SelectAll(new DBConditionList { { "CODE_ID", CheckFuncType.ID } }, null);
                checkFuncCategories.ForEach(checkFuncCategory =>
                {
                    // Only empty names are replaced, so the MessageCheck category keeps the name
                    // it was given. If no code value matches, Name becomes null.
                    if (string.IsNullOrEmpty(checkFuncCategory.Name)) checkFuncCategory.Name = genericCodes.Find(genericCode => genericCode.CodeValue == checkFuncCategory.Code)?.CodeName;
                });
            }

            logger?.Info("エラー情報とチェックルール情報を結合中...");
            // This is an inner join on CheckRuleID. An error with no matching check rule is
            // dropped from every report. An error whose ID matches two rules appears twice. The
            // result is deferred, so each Count or loop below runs the join again.
            var errorInfos = totalValidationResult.ValidationResult.ErrorInfoList.Join(
                totalValidationResult.CheckRuleInfoList,
                errorInfo => errorInfo.CheckRuleID,
                checkRule => checkRule.CheckRuleID,
                (errorInfo, checkRule) => new ErrorInfo(
                    errorInfo.CheckRuleID,
                    errorInfo.ErrorType,
                    errorInfo.ErrorMessage,
                    checkRule.CheckRuleNotificationID,
                    checkRule.TargetElement,
                    checkRule.CheckFuncName,
                    checkRule.CheckFuncKubun
                )
            );

            logger?.Info("バリデーション結果をチェック機能分類でグルーピング中...");
            // A category code not in the fixed list gets its own category, added to the list once
            // with the next free Order, so it sorts after the fixed ones. Later errors with the
            // same code find that category, so each such code forms one group with its own
            // detail page file name.
            var groupedErrorInfos = errorInfos
                .GroupBy(errorInfo =>
                {
                    // Find returns the first category in list order. If a code is in the includes
                    // of more than one category, the earliest one wins.
                    var category = checkFuncCategories.Find(c => c.IsMatch(errorInfo.CheckFuncKubun));
                    if (category == null)
                    {
                        // Example: with the fixed Orders 1 to 7, the first unknown code gets Order
                        // 8 and the next gets 9. The category is added to the list, so a later
                        // enumeration of the deferred GroupBy finds this same instance and the
                        // group keys stay stable.
                        category = new CheckFuncCategory(errorInfo.CheckFuncKubun, checkFuncCategories.Max(c => c.Order) + 1);
                        checkFuncCategories.Add(category);
                    }
                    return category;
                })
                .OrderBy(grouped => grouped.Key.Order);

            var summaryModel = new Summary
            {
                StartTime = totalValidationResult.ImportStartTime.ToString("yyyy/MM/dd HH:mm"),
                ValidationBaseDate = totalValidationResult.ValidationBaseDate.ToString("yyyy/MM/dd"),
                ApplicationReferenceDate = totalValidationResult.StartDate?.ToString("yyyy/MM/dd"),
                EctdNumber = totalValidationResult.EctdNumber,
                SequenceNumber = totalValidationResult.SequenceNumber,
                BusinessType = new BusinessTypeDAO(dbAccess).Select(new DBConditionList { { "TYPE", totalValidationResult.BusinessType } }, new string[] { "NAME" })?.Name,
                TotalValidationResult = new Func<string>(() =>
                {
                    // If the worst result is of the Information type, the summary shows the
                    // OK-information text instead of that type's name.
                    var worstError = totalValidationResult.ValidationResult.TotalResult;
                    if (worstError.Type == ValidationResult.Information) return ValidationResult.OKInformation;
                    return worstError.Name;
                }).Invoke(),
                CoverLetter = coverLetterExists ? "有" : "無",
                Results = outputErrorTypes.Select(errorType =>
                {
                    // Counts all joined errors of each output type, across every category; the
                    // per-category counts are built in OutputSummary and OutputCsv.
                    return new SummaryPerErrorType
                    {
                        Name = errorType.Name,
                        Sum = errorInfos.Count(vr => vr.ErrorType == errorType.Type),
                    };
                }),
            };

            // One HTML service compiles the summary and every detail page and is disposed after
            // them. The CSV uses its own text service.
            using (var htmlService = RazorEngineService.Create(TemplateServiceConfigurations.Html))
            {
                OutputSummary(ectdNumber, sequenceNumber, groupedErrorInfos, htmlService, summaryModel);
                foreach (var groupedErrorInfo in groupedErrorInfos)
                {
                    OutputDetail(ectdNumber, sequenceNumber, htmlService, summaryModel, groupedErrorInfo);
                }
            }

            OutputCsv(coverLetterExists, ectdNumber, sequenceNumber, errorInfos, groupedErrorInfos, summaryModel);
            logger?.Info("検証レポートの出力を終了");
        }

        /// <summary>
        /// Renders the index page. Each category row carries, for each error type, a count and a
        /// link to the matching section of that category's detail page.
        /// </summary>
        private void OutputSummary(
            string ectdNumber,
            int sequenceNumber,
            IEnumerable<IGrouping<CheckFuncCategory, ErrorInfo>> groupedErrorInfos,
            IRazorEngineService htmlService,
            Summary summaryModel
        )
        {
            logger?.Info($"バリデーション結果(概要)を出力するための情報を集計中...");

            var viewModel = new
            {
                Shared = new { Template = Templates.Shared },
                Model = summaryModel,
                Body = new
                {
                    OutputErrorTypes = outputErrorTypes.Select(errorType => errorType.Name),
                    CheckFuncCategories = groupedErrorInfos.Select(groupedErrorInfo => new
                    {
                        Name = groupedErrorInfo.Key.Name,
                        Types = outputErrorTypes.Select(errorType =>
                        {
                            // Example: ectd number "E1", sequence 5, category Order 3 and type 2
                            // give the link "detail/E1_5_3.html#ErrorType2". These are the same
                            // name and anchor that OutputDetail writes.
                            return new
                            {
                                Sum = groupedErrorInfo.Count(checkRule => checkRule.ErrorType == errorType.Type),
                                LinkId = $"{GetDetailReportName(ectdNumber, sequenceNumber, groupedErrorInfo.Key)}#{GetLinkId(errorType)}",
                            };
                        }),
                    }),
                },
            };
            logger?.Info($"バリデーション結果(概要)を出力開始");

            // The template bytes are decoded as UTF-8 and compiled under the key
            // "ValidationReportSummary". The view model is an anonymous object, so the template
            // reads it dynamically.
            var summary = htmlService.RunCompile(Encoding.UTF8.GetString(Templates.Summary), "ValidationReportSummary", null, viewModel);
            // The index file goes at the top level. With ectd "E1" and sequence 5 it is
            // "E1_5_index.html", while the detail pages go under detail/.
            var fileName = $"{ectdNumber}_{sequenceNumber}_index.html";
            reportWriter.WriteAllText(fileName, summary, Encoding.UTF8);
            logger?.Info($"バリデーション結果(概要)を出力完了");
        }

        /// <summary>
        /// Writes one category's page. It has one section per output error type, including types
        /// with no errors, each listing that category's errors of the type.
        /// </summary>
        private void OutputDetail(
            string ectdNumber,
            int sequenceNumber,
            IRazorEngineService htmlService,
            Summary summaryModel,
            IGrouping<CheckFuncCategory, ErrorInfo> errorInfos
            )
        {
            var checkFuncCategory = errorInfos.Key;
            logger?.Info($"バリデーション結果(詳細)[{checkFuncCategory.Name}]を出力するための情報を集計中...");

            var viewModel = new
            {
                Shared = new { Template = Templates.Shared },
                Model = new
                {
                    StartTime = summaryModel.StartTime,
                    BaseDate = summaryModel.ValidationBaseDate,
                    CtdNumber = summaryModel.EctdNumber,
                    SequenceNumber = summaryModel.SequenceNumber,
                    CheckFunc = errorInfos.Key.Name,
                },
                Body = new
                {
                    OutputErrorTypes = outputErrorTypes.Select(errorType =>
                    {
                        // A null target element is shown as "-". The whole message list of an
                        // error goes into one row here, while the CSV writes one row per message.
                        var errorList = errorInfos
                            .Where(errorInfo => errorInfo.ErrorType == errorType.Type)
                            .Select(errorInfo => new
                            {
                                CheckRuleId = errorInfo.CheckRuleID,
                                NoteCode = errorInfo.CheckRuleNotificationID,
                                CheckFuncName = errorInfo.CheckFuncName,
                                TargetElement = errorInfo.TargetElement ?? "-",
                                ErrorMessage = errorInfo.ErrorMessage,
                            });
                        // ErrorCount counts errors, not messages, so an error with three messages
                        // counts once.
                        return new
                        {
                            LinkId = GetLinkId(errorType),
                            Name = errorType.Name,
                            ErrorCount = errorList.Count(),
                            ErrorList = errorList,
                        };
                    }),
                },
            };
            logger?.Info($"バリデーション結果(詳細)[{checkFuncCategory.Name}]を出力開始");

            var detail = htmlService.RunCompile(Encoding.UTF8.GetString(Templates.Detail), "ValidationReportDetail", null, viewModel);
            var fileName = GetDetailReportName(ectdNumber, sequenceNumber, checkFuncCategory);
            reportWriter.WriteAllText(fileName, detail, Encoding.UTF8);
            logger?.Info($"バリデーション結果(詳細)[{checkFuncCategory.Name}]を出力完了");
        }

        /// <summary>
        /// Builds the CSV view: the worst result per category, the per-type counts per category,
        /// and a raw CSV fragment of the error rows for each type. It then renders these through
        /// the text template into one Shift_JIS file.
        /// </summary>
        private void OutputCsv(
            bool coverLetterExists,
            string ectdNumber,
            int sequenceNumber,
            IEnumerable<ErrorInfo> errorInfos,
            IEnumerable<IGrouping<CheckFuncCategory, ErrorInfo>> groupedErrorInfos,
            Summary summaryModel
            )
        {
            logger?.Info($"バリデーション結果(CSV)を出力するための情報を集計中...");

            // The same encoding is used to build the fragments in memory, to decode them back to
            // strings, and to write the final file.
            var encoding = Encoding.GetEncoding("Shift_JIS");
            var viewModel = new
            {
                Model = summaryModel,
                ErrorGroup = groupedErrorInfos.Select(groupedErrorInfo =>
                {
                    // GetWorst picks the most severe error type found in this category's errors,
                    // and its name becomes the category's result in the CSV.
                    var category = groupedErrorInfo.Key;
                    return new
                    {
                        CheckFuncResult = ValidationResult.VOs.GetWorst(groupedErrorInfo.Select(vr => vr.ErrorType).ToList()).Name,
                        CheckFuncName = category.Name,
                    };
                }),
                OutputErrorTypes = outputErrorTypes.Select(errorType =>
                {
                    // For one error type, pairs each category name with the number of its errors
                    // of that type. The result is a small type-by-category count table.
                    var sum = groupedErrorInfos.Select(groupedErrorInfo =>
                    {
                        var category = groupedErrorInfo.Key;
                        return new SummaryPerErrorType
                        {
                            Name = category.Name,
                            Sum = groupedErrorInfo.Count(errorInfo => errorInfo.ErrorType == errorType.Type),
                        };
                    });
                    return new
                    {
                        Name = errorType.Name,
                        Sum = sum,
                    };
                }),
                CoverLetter = new
                {
                    Exist = coverLetterExists ? "有" : "無",
                    ErrorContent = outputErrorTypes.Select(errorType =>
                    {
                        // Each error type gets its own stream, writer and CsvWriter, created when
                        // the template enumerates this sequence.
                        using (var msCsv = new MemoryStream())
                        using (var writer = new StreamWriter(msCsv, encoding))
                        using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture))
                        {
                            // No header row and a comma delimiter, so the fragment is bare data
                            // lines for the template to place.
                            csv.Configuration.Delimiter = ",";
                            csv.Configuration.HasHeaderRecord = false;
                            // SelectMany gives one row per message. An error with three messages
                            // yields three rows that repeat its rule ID, notification ID, function
                            // name and target.
                            var errorList = errorInfos
                                .Where(errorInfo => errorInfo.ErrorType == errorType.Type)
                                .SelectMany(errorInfo => errorInfo.ErrorMessage.Select(errorMessage => new
                                {
                                    CheckRuleId = errorInfo.CheckRuleID,
                                    NotificationId = errorInfo.CheckRuleNotificationID,
                                    CheckFuncName = errorInfo.CheckFuncName,
                                    TargetElement = errorInfo.TargetElement,
                                    ErrorMessage = errorMessage,
                                }))
                                .ToList();
                            csv.WriteRecords(errorList);
                            // Flush pushes the writer's buffered text into the memory stream.
                            // Without it, ToArray could return an empty or cut-off fragment.
                            writer.Flush();
                            return new
                            {
                                Name = errorType.Name,
                                Content = encoding.GetString(msCsv.ToArray()),
                            };
                        }
                    }),
                },
            };
            logger?.Info($"バリデーション結果(CSV)を出力開始");

            using (var textService = RazorEngineService.Create(TemplateServiceConfigurations.Text))
            {
                var csv = textService.RunCompile(Encoding.UTF8.GetString(Templates.Csv), "ValidationReportCsv", null, viewModel);
                var fileName = $"{ectdNumber}_{sequenceNumber}.csv";
                // The rendered text is written with Shift_JIS, not UTF-8. For ectd "E1" and
                // sequence 5 the file is "E1_5.csv".
                reportWriter.WriteAllText(fileName, csv, encoding);
                logger?.Info($"バリデーション結果(CSV)を出力完了");
            }
        }
        /// <summary>
        /// Shared by the summary links and the detail writer, so a category's link and its file
        /// always agree. Two categories with the same Order would both write to one file.
        /// </summary>
        private static string GetDetailReportName(string ectdNumber, int sequenceNumber, CheckFuncCategory checkFuncCategory)
            => $"detail/{ectdNumber}_{sequenceNumber}_{checkFuncCategory.Order}.html";
        /// <summary>
        /// Shared by the summary links and the detail sections, so each anchor matches its target.
        /// For example, type 4 gives "ErrorType4".
        /// </summary>
        private object GetLinkId(ValidationResult.VO errorType)
            => $"ErrorType{errorType.Type}";

        /// <summary>
        /// A check-function category that one or more check-function classification codes fall
        /// into. It is used as a GroupBy key by reference, since Equals is not overridden.
        /// </summary>
        private class CheckFuncCategory
        {
            public string Code { get; }
            public string Name { get; set; }
            public int Order { get; }

            private readonly IEnumerable<string> includes;

            public CheckFuncCategory(string code, string name, int order, IEnumerable<string> includes)
            {
                Code = code;
                Name = name;
                Order = order;
                // A null includes list becomes empty, so IsMatch can call Contains without a null
                // check.
                this.includes = includes ?? new string[0];
            }
            public CheckFuncCategory(string code, int order) : this(code, "", order, null) { }

            /// <summary>
            /// Matches the category's own code or any included code. A null code matches only when
            /// Code or an include is null.
            /// </summary>
            public bool IsMatch(string code) => Code == code || includes.Contains(code);
        }

        /// <summary>
        /// One error joined with its check rule. The rule supplies the notification ID, target
        /// element, function name and category code.
        /// </summary>
        public class ErrorInfo
        {
            public int CheckRuleID { get; }
            public int ErrorType { get; }
            public List<string> ErrorMessage { get; }
            public string CheckRuleNotificationID { get; }
            public string TargetElement { get; }
            public string CheckFuncName { get; }
            public string CheckFuncKubun { get; }

            public ErrorInfo(int checkRuleID, int errorType, List<string> errorMessage, string checkRuleNotificationID, string targetElement, string checkFuncName, string checkFuncKubun)
            {
                CheckRuleID = checkRuleID;
                ErrorType = errorType;
                ErrorMessage = errorMessage;
                CheckRuleNotificationID = checkRuleNotificationID;
                TargetElement = targetElement;
                CheckFuncName = checkFuncName;
                CheckFuncKubun = checkFuncKubun;
            }
        }

        /// <summary>
        /// One named count. It is used per error type in the summary model and per category in the
        /// CSV counts.
        /// </summary>
        internal class SummaryPerErrorType
        {
            public string Name { get; set; }
            public int Sum { get; set; }
        }

        /// <summary>
        /// Header values for the reports, with dates already formatted as text.
        /// ApplicationReferenceDate is null when the result has no start date.
        /// </summary>
        internal class Summary
        {
            public string StartTime { get; set; }
            public string ValidationBaseDate { get; set; }
            public string ApplicationReferenceDate { get; set; }
            public string EctdNumber { get; set; }
            public int SequenceNumber { get; set; }
            public string BusinessType { get; set; }
            public string TotalValidationResult { get; set; }
            public string CoverLetter { get; set; }
            public IEnumerable<SummaryPerErrorType> Results { get; set; }
        }
    }
}
