/*
 * Builds HTML reports describing the structure of an eCTD submission and hands each one to an
 * IReportWriter. Every public Write method follows the same pattern. It projects DTOs from the XML
 * collection, or from a merged submission unit, into anonymous models and sorts them with natural
 * string ordering. It then renders an embedded UTF-8 template through the shared RazorEngine
 * service and writes the result under a file name built from the eCTD number and sequence number.
 * The two CoU reports share CreateCou, which resolves keyword columns through the static
 * keywordTypes table and the CV repository, and looks up referenced documents in the XML or the
 * database. Dispose releases the writer and the Razor service, so no Write method may be called
 * after it.
 */
using log4net;
using Microsoft.CSharp.RuntimeBinder;
using NaturalSort.Extension;
using RazorEngine;
using RazorEngine.Configuration;
using RazorEngine.Templating;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using lanvaRen.Common.Constants;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Common.Models;
using lanvaRen.Common.Repositories;
using CV = lanvaRen.Common.Constants.CV;
using DBCondition = lanvaRen.DB.Commons.DBConditionList;

namespace lanvaRen.Validator.Report.EctdStructureReport
{
    /// <summary>
    ///     <see cref="lanvaRen.Validator.Report.EctdStructureReport.EctdStructureReportWriter"/> クラス。
    /// </summary>
    /// <since>2020/07/08</since>
    public class EctdStructureReportWriter : IDisposable
    {
        /// <summary>
        /// Destination of every rendered report; it is disposed together with this instance.
        /// </summary>
        private readonly IReportWriter reportWriter;
        /// <summary>
        /// Optional; every log call uses ?. so a null logger just skips logging.
        /// </summary>
        private readonly ILog logger;
        /// <summary>
        /// One Razor service for all reports; RunCompile caches each compiled template under the
        /// key passed to it, so each report type compiles once per instance.
        /// </summary>
        private readonly IRazorEngineService razorEngineService;
        /// <summary>
        /// Kept so the Write methods can build their own repositories and DAOs on the same
        /// connection object; Dispose does not release it.
        /// </summary>
        private readonly DBAccess dbAccess;
        /// <summary>
        /// Repository built with the display-name field list; CreateCou uses it to name CV
        /// keywords, while WriteReview and WriteKeywordDefinition build local repositories of their
        /// own.
        /// </summary>
        private readonly CvRepository cvRepository;

        /// <summary>
        /// Column table for the keyword part of the CoU reports: each entry gives a column name,
        /// whether keywords come from a CV list or a keyword definition, the code-system OID to
        /// prefix-match, and, for keyword definitions, the type code. List order sets both the
        /// header order and the order of keyword cells per CoU. Elements are typed Object and read
        /// through dynamic (ColumnName, CodeSystem, Code). Column names must stay unique because
        /// CreateCou uses them as dictionary keys.
        /// </summary>
        private static readonly List<Object> keywordTypes = new List<Object>(){
            new KeywordType("substance <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Substance),
            new KeywordType("product <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Product),
            new KeywordType("dosage-form <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.DosageForm),
            new KeywordType("manufacturer <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Manufacturer),
            new KeywordType("descriptor <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Descriptor),
            new KeywordType("excipient <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Excipient),
            new KeywordType("container <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Container),
            new KeywordType("facility <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Facility),
            new KeywordType("component <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Component),
            new KeywordType("study_group_order", KeywordCodeListType.CV, CV.IchStudyGroupOrderType.OID, null),
            new KeywordType("study id_study title <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.StudyIdStudyTitle),
            new KeywordType("document-type", KeywordCodeListType.CV, CV.IchDocumentType.OID, null),
            new KeywordType("species", KeywordCodeListType.CV, CV.IchSpecies.OID, null),
            new KeywordType("route-of-admin", KeywordCodeListType.CV, CV.IchRouteOfAdmin.OID, null),
            new KeywordType("duration", KeywordCodeListType.CV, CV.IchDuration.OID, null),
            new KeywordType("indication <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.Indication),
            new KeywordType("type-of-control", KeywordCodeListType.CV, CV.IchTypeOfControl.OID, null),
            new KeywordType("site-id <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.SiteId),
            new KeywordType("group-title <Keyword Definition>", KeywordCodeListType.KeywordDefinition, CV.IchKeywordDefinitionType.OID, CV.IchKeywordDefinitionType.Codes.GroupTitle),
            new KeywordType("study data category", KeywordCodeListType.CV, CV.JpStudyDataCategory.OID, null),
            new KeywordType("analysis type", KeywordCodeListType.CV, CV.JpAnalysisType.OID, null),
            new KeywordType("sdtm version", KeywordCodeListType.CV, CV.JpTerminologyTabulation.OID, null),
            new KeywordType("adam version", KeywordCodeListType.CV, CV.JpTerminologyAnalysis.OID, null)
        };

        /// <summary>
        ///     <see cref="lanvaRen.Validator.Report.EctdStructureReport.EctdStructureReportWriter"/> コンストラクタ。
        /// </summary>
        /// <param name="reportWriter"><see cref="lanvaRen.Validator.Report.EctdStructureReport.IReportWriter"/>の実体</param>
        /// <since>2020/07/08</since>
        public EctdStructureReportWriter(IReportWriter reportWriter, DBAccess dbAccess, ILog logger = null)
        {
            // The writer is owned from here on: Dispose will dispose it.
            this.reportWriter = reportWriter;
            this.logger = logger;
            // The Html configuration makes RazorEngine HTML-encode values the templates write from
            // the model.
            this.razorEngineService = RazorEngineService.Create(TemplateServiceConfigurations.Html);
            this.dbAccess = dbAccess;
            // The CV repository is created once here and reused by every CreateCou call through
            // the lambdas below.
            this.cvRepository = new CvRepository(dbAccess, new List<string> { "DisplayName", "DisplayNameJp" });
        }

        /// <summary>
        ///     AP等の構成のレポートを書き出します。
        /// </summary>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="xmlCollection">今回提出分のxml情報</param>
        /// <since>2020/07/09</since>
        public void WriteAp(string ectdNumber, int sequenceNumber, XmlCollectionDto xmlCollection)
        {
            // Null-conditional logging: with no logger given, the Write methods run silently.
            logger?.Info("eCTD構成レポート(AP等)の出力に必要な情報を集計中...");

            // Anonymous model read by the AP template; Templates.Shared is passed inside the model
            // so the template can reach the shared layout bytes.
            var result = new
            {
                Templates = new { Shared = Templates.Shared },
                EctdNumber = ectdNumber,
                SequenceNumber = sequenceNumber,
                Records = xmlCollection.SubmissionUnitXmlDtoList
                    .Select(submissionUnit => new
                    {
                        SequenceNumber = submissionUnit.SubmissionDto.SequenceNumber.DataValue,
                        Application = new
                        {
                            Id = submissionUnit.SubmissionDto.ApplicationDto.ApplicationId.DataValue,
                            IdExtension = submissionUnit.SubmissionDto.ApplicationDto.ApplicationIdExtension.DataValue,
                            Code = submissionUnit.SubmissionDto.ApplicationDto.ApplicationCode.DataValue,
                            CodeSystem = submissionUnit.SubmissionDto.ApplicationDto.ApplicationCodeOid.DataValue
                        },
                        Submission = new
                        {
                            Id = submissionUnit.SubmissionDto.SubmissionId.DataValue,
                            IdExtension = submissionUnit.SubmissionDto.SubmissionIdExtention.DataValue,
                            Code = submissionUnit.SubmissionDto.SubmissionCode.DataValue,
                            CodeSystem = submissionUnit.SubmissionDto.SubmissionCodeOid.DataValue
                        },
                        SubmissionUnit = new
                        {
                            Id = submissionUnit.SubmissionUnitId.DataValue,
                            Code = submissionUnit.SubmissionUnitCode.DataValue,
                            CodeSystem = submissionUnit.SubmissionUnitCodeOid.DataValue,
                            DisplayName = submissionUnit.SubmissionUnitTitle.DataValue
                        },
                        ApplicationCategory = new
                        {
                            Code = submissionUnit.CategoryEventCode.DataValue,
                            CodeSystem = submissionUnit.CategoryEventCodeOid.DataValue
                        },
                        ApplicationSubCategory = new
                        {
                            Code = submissionUnit.CategoryEvent2Code.DataValue,
                            CodeSystem = submissionUnit.CategoryEvent2CodeOid.DataValue
                        }
                    })
                    .OrderBy(record => record.SequenceNumber, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
            };

            // Records is a deferred LINQ query, so the projection and sort above actually run
            // inside RunCompile while the template enumerates them.
            logger?.Info("eCTD構成レポート(AP等)を出力開始");

            // The template is stored as UTF-8 bytes and decoded on each call; the null model type
            // lets RazorEngine treat the anonymous object as a dynamic model.
            var content = razorEngineService.RunCompile(Encoding.UTF8.GetString(Templates.AP), "EctdStructureReportAP", null, result);

            // The sequence number is an int and is written without padding, e.g. ectdNumber "X"
            // and 5 give "X_5.html".
            var fileName = string.Format("{0}_{1}.html", ectdNumber, sequenceNumber);
            // Written as UTF-8 to match the encoding used to decode the template.
            reportWriter.WriteAllText(fileName, content, Encoding.UTF8);

            // Logged only after WriteAllText returns, so an exception in rendering or writing
            // leaves this message out.
            logger?.Info("eCTD構成レポート(AP等)を出力完了");
        }

        /// <summary>
        ///     Reviewの構成のレポートを作成します。
        /// </summary>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="xmlCollection">今回提出分のxml情報</param>
        /// <since>2020/07/08</since>
        public void WriteReview(string ectdNumber, int sequenceNumber, XmlCollectionDto xmlCollection)
        {
            // Review rows are one per review element, flattened over all submission units of the
            // collection.
            logger?.Info("eCTD構成レポート(Review)の出力に必要な情報を集計中...");

            // Local repository with the same display-name fields; inside this method it hides the
            // field of the same name, and the product-category lookup below uses it.
            var cvRepository = new CvRepository(dbAccess, new List<string> { "DisplayName", "DisplayNameJp" });

            // Records is sorted by sequence number, then review id, both with natural ordering, so
            // "9" sorts before "10".
            var result = new
            {
                Templates = new { Shared = Templates.Shared },
                EctdNumber = ectdNumber,
                SequenceNumber = sequenceNumber,
                Records = xmlCollection.SubmissionUnitXmlDtoList
                    .SelectMany(submissionUnit => submissionUnit.SubmissionDto.ReviewList
                        .Select(review => new
                        {
                            SequenceNumber = submissionUnit.SubmissionDto.SequenceNumber.DataValue,
                            LifeCycle = LifeCycleMap.GetName(submissionUnit.SubmissionUnitCode.DataValue),
                            Review = new
                            {
                                Id = review.ReviewId.DataValue,
                                StatusCode = review.StatusCode.DataValue
                            },
                            ProductName = new
                            {
                                DisplayName = review.ProductName.DataValue
                            },
                            SponsorOrganizationName = new
                            {
                                Name = review.SponsorOrganizationName.DataValue
                            },
                            RowSpan = new[]
                            {
                                1,
                                review.IngredientList.Count,
                                review.ProductCategoryList.Count
                            }.Max(),
                            IngredientList = review.IngredientList
                                .Select(ingredientSubstance => new
                                {
                                    Name = ingredientSubstance.Name.DataValue,
                                    Code = ingredientSubstance.Code.DataValue,
                                    CodeSystem = ingredientSubstance.CodeSystemOid.DataValue
                                }),
                            ProductCategoryList = review.ProductCategoryList
                                .Select(productCategory =>
                                {
                                    // Each product category's code is resolved to a display name
                                    // through the CV repository while the template enumerates the
                                    // list.
                                    var codeSystem = productCategory.CodeSystemOid.DataValue;
                                    var code = productCategory.Code.DataValue;
                                    // A null result is allowed: the ?. below then yields no
                                    // display name.
                                    var cv = cvRepository.Find(new CodeSystem(codeSystem), code);
                                    // Name takes the first non-empty of DisplayName and
                                    // DisplayNameJp; if the English name is empty the Japanese one
                                    // is used, and with neither, or no CV entry, Name is null.
                                    return new
                                    {
                                        Name = Array.Find(new[] { cv?.DisplayName, cv?.DisplayNameJp }, displayName => !string.IsNullOrEmpty(displayName)),
                                        Code = code,
                                        CodeSystem = codeSystem
                                    };
                                })
                        }))
                    .OrderBy(record => record.SequenceNumber, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                    .ThenBy(record => record.Review.Id, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
            };

            // The SelectMany and sorting run when the template enumerates Records during
            // RunCompile.
            logger?.Info("eCTD構成レポート(Review)を出力開始");

            // Compiled under its own cache key, separate from the other report templates.
            var content = razorEngineService.RunCompile(Encoding.UTF8.GetString(Templates.Review), "EctdStructureReportReview", null, result);

            // The "_review" suffix keeps this report apart from the AP report for the same eCTD
            // and sequence number.
            var fileName = string.Format("{0}_{1}_review.html", ectdNumber, sequenceNumber);
            // Encoding matches the other reports.
            reportWriter.WriteAllText(fileName, content, Encoding.UTF8);

            // Marks the end of the Review report.
            logger?.Info("eCTD構成レポート(Review)を出力完了");
        }

        /// <summary>
        ///     AR等の構成のレポートを作成します。
        /// </summary>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="xmlCollection">今回提出分のxml情報</param>
        /// <since>2020/07/09</since>
        public void WriteAr(string ectdNumber, int sequenceNumber, XmlCollectionDto xmlCollection)
        {
            // Only the last submission unit of the collection feeds this report.
            logger?.Info("eCTD構成レポート(AR)の出力に必要な情報を集計中...");

            // An empty submission-unit list throws here, before any rendering; with several units,
            // the last one in list order is taken as the current submission.
            var lastSubmissionUnit = xmlCollection.SubmissionUnitXmlDtoList.LastOrDefault() ?? throw new Exception("今回提出分のSubmissionUnitが見つかりません。");

            // One index entry per application reference of the last unit, each with all its reason
            // codes; unlike the other reports, no sorting is applied, so XML order is kept.
            var result = new
            {
                Templates = new { Shared = Templates.Shared },
                EctdNumber = ectdNumber,
                SequenceNumber = sequenceNumber,
                ApplicationIndexes = lastSubmissionUnit.SubmissionDto.ApplicationDto.ApplicationReferenceList
                    .Select(applicationReference => new
                    {
                        ApplicationId = applicationReference.ReferencedApplicationId.DataValue,
                        ReasonCodes = applicationReference.ApplicationReferenceReasonList.Select(reasonCode => new
                        {
                            Code = reasonCode.ReasonCode.DataValue,
                            CodeSystem = reasonCode.ReasonCodeOid.DataValue
                        })
                    })
            };

            // ApplicationIndexes is enumerated lazily by the template during RunCompile.
            logger?.Info("eCTD構成レポート(AR)を出力開始");

            // AR template, cached under its own key.
            var content = razorEngineService.RunCompile(Encoding.UTF8.GetString(Templates.AR), "EctdStructureReportAR", null, result);

            // File suffix "_applicationReference" identifies this report.
            var fileName = string.Format("{0}_{1}_applicationReference.html", ectdNumber, sequenceNumber);
            // Same UTF-8 output as the other reports.
            reportWriter.WriteAllText(fileName, content, Encoding.UTF8);

            // End of the AR report.
            logger?.Info("eCTD構成レポート(AR)を出力完了");
        }

        /// <summary>
        ///     Keyword Definitionの構成のレポートを作成します。
        /// </summary>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="xmlCollection">今回提出分のxml情報</param>
        /// <since>2020/07/09</since>
        public void WriteKeywordDefinition(string ectdNumber, int sequenceNumber, XmlCollectionDto xmlCollection)
        {
            // Keyword definitions are grouped per submission unit rather than flattened.
            logger?.Info("eCTD構成レポート(KeywordDefinition)の出力に必要な情報を集計中...");

            // This repository is built with the KeywordType2 field, which is the only CV value
            // read below; it hides the field of the same name.
            var cvRepository = new CvRepository(dbAccess, new List<string>() { "KeywordType2" });

            // SubmissionUnits is sorted by sequence number, and each unit's definitions by type
            // code then type code system, all with natural ordering.
            var result = new
            {
                Templates = new { Shared = Templates.Shared },
                EctdNumber = ectdNumber,
                SequenceNumber = sequenceNumber,
                SubmissionUnits = xmlCollection.SubmissionUnitXmlDtoList
                    .Select(submissionUnit => new
                    {
                        SequenceNumber = submissionUnit.SubmissionDto.SequenceNumber.DataValue,
                        LifeCycle = LifeCycleMap.GetName(submissionUnit.SubmissionUnitCode.DataValue),
                        KeywordDefinitions = submissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList
                            .Select(keywordDefinition=> {
                                // The definition type code and its OID are used to look up the CV
                                // entry for the type.
                                var type = keywordDefinition.KeywordDefinitionType.DataValue;
                                var typeCodeSystem = keywordDefinition.KeywordDefinitionTypeOid.DataValue;
                                // When no CV entry matches, TypeCode becomes null, and those
                                // definitions sort by the null key next to each other before the
                                // ThenBy on code system.
                                var cv = cvRepository.Find(new CodeSystem(typeCodeSystem), type);
                                // TypeName holds the raw type code from the XML, while TypeCode
                                // holds the value from the CV entry.
                                return new
                                {
                                    TypeCode = cv?.KeywordType2,
                                    TypeName = type,
                                    TypeCodeSystem = typeCodeSystem,
                                    Status = keywordDefinition.KeywordDefinitionCodeStatus.DataValue,
                                    Code = keywordDefinition.KeywordDefinitionCode.DataValue,
                                    CodeSystem = keywordDefinition.KeywordDefinitionCodeOid.DataValue,
                                    DisplayName = keywordDefinition.DisplayName.DataValue,
                                    DisplayNameUpdateMode = keywordDefinition.DisplayNameUpdateMode.DataValue
                                };
                            })
                            .OrderBy(keywordDefinition => keywordDefinition.TypeCode, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                            .ThenBy(keywordDefinition => keywordDefinition.TypeCodeSystem, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                    })
                    .OrderBy(submissionUnit => submissionUnit.SequenceNumber, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
            };

            // The projections above run when the template enumerates SubmissionUnits.
            logger?.Info("eCTD構成レポート(KeywordDefinition)を出力開始");

            // KeywordDefinition template, cached under its own key.
            var content = razorEngineService.RunCompile(Encoding.UTF8.GetString(Templates.KeywordDefinition), "EctdStructureReportKeywordDefinition", null, result);

            // File suffix "_keywordDefinition" identifies this report.
            var fileName = string.Format("{0}_{1}_keywordDefinition.html", ectdNumber, sequenceNumber);
            // Written as UTF-8 like the others.
            reportWriter.WriteAllText(fileName, content, Encoding.UTF8);

            // End of the KeywordDefinition report.
            logger?.Info("eCTD構成レポート(KeywordDefinition)を出力完了");
        }

        /// <summary>
        ///     Documentの構成のレポートを作成します。
        /// </summary>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="xmlCollection">今回提出分のxml情報</param>
        /// <since>2020/07/09</since>
        public void WriteDocument(string ectdNumber, int sequenceNumber, XmlCollectionDto xmlCollection)
        {
            // One document row per leaf of every submission unit in the collection.
            logger?.Info("eCTD構成レポート(Document)の出力に必要な情報を集計中...");

            // Documents are sorted by sequence number and then by path, so the rows of one
            // sequence are listed in natural path order.
            var result = new
            {
                Templates = new { Shared = Templates.Shared },
                EctdNumber = ectdNumber,
                SequenceNumber = sequenceNumber,
                Documents = xmlCollection.SubmissionUnitXmlDtoList
                    .SelectMany(submissionUnit => submissionUnit.DocumentList
                        .Select(document => new
                        {
                            SequenceNumber = submissionUnit.SubmissionDto.SequenceNumber.DataValue,
                            LifeCycle = LifeCycleMap.GetName(submissionUnit.SubmissionUnitCode.DataValue),
                            Id = document.DocumentId.DataValue,
                            Title = document.DocumentTitle.DataValue,
                            UpdateMode = document.UpdateMode.DataValue,
                            Path = document.DocumentPath.DataValue,
                            Checksum = document.DocumentChecksum.DataValue,
                            CheckAlgorithm = document.DocumentIntegrityCheckAlgorithm.DataValue,
                            Charset = document.DocumentCharset.DataValue,
                            Description = document.DocumentDescription.DataValue,
                            FileReuse = document.FileReuseFlg
                        }))
                    .OrderBy(document => document.SequenceNumber, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                    .ThenBy(document => document.Path, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
            };

            // Flattening and sorting happen while the template enumerates Documents.
            logger?.Info("eCTD構成レポート(Document)を出力開始");

            // Document template, cached under its own key.
            var content = razorEngineService.RunCompile(Encoding.UTF8.GetString(Templates.Document), "EctdStructureReportDocument", null, result);

            // File suffix "_document" identifies this report.
            var fileName = string.Format("{0}_{1}_document.html", ectdNumber, sequenceNumber);
            // UTF-8 output.
            reportWriter.WriteAllText(fileName, content, Encoding.UTF8);

            // End of the Document report.
            logger?.Info("eCTD構成レポート(Document)を出力完了");
        }

        /// <summary>
        ///     最新CoUの構成のレポートを作成します。
        /// </summary>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="mergedSubmissionUnit">最新CoU</param>
        /// <since>2020/09/29</since>
        public void WriteLatestCou(string ectdNumber, int sequenceNumber, SubmissionUnitXmlDto mergedSubmissionUnit)
        {
            // Works from one merged submission unit instead of the collection, so the CoUs,
            // keyword definitions and documents come from that single unit.
            logger?.Info("eCTD構成レポート(最新CoU)の出力に必要な情報を集計中...");

            // Passed to CreateCou so that a CoU whose document is not in the merged unit can still
            // be filled from the database.
            var latestDocumentDao = new LatestDocumentDAO(dbAccess);

            // Header names come from keywordTypes in list order, matching the order of keyword
            // cells CreateCou produces per CoU.
            var result = new
            {
                Templates = new { Shared = Templates.Shared, Cou = Templates.Cou },
                Header = new { EctdNumber = ectdNumber, SequenceNumber = sequenceNumber },
                Body = new
                {
                    KeywordTypeHeaders = new
                    {
                        Columns = new
                        {
                            ColumnSpan = 3,
                            Names = keywordTypes.Select(keywordType => ((dynamic)keywordType).ColumnName)
                        }
                    },
                    MergedCous = CreateCou(mergedSubmissionUnit, latestDocumentDao)
                        .OrderBy(record => (string)record.Cou.Number, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                        .ThenBy(record => (string)record.Cou.ContextGroupId, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                        .ThenBy(record => (string)record.Cou.PriorityNumber.Value, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                }
            };

            // CreateCou and its sort run during rendering, since MergedCous is a deferred query.
            logger?.Info("eCTD構成レポート(最新CoU)を出力開始");

            // LatestCou template, cached under its own key; the model also carries Templates.Cou
            // for the shared CoU markup.
            var content = razorEngineService.RunCompile(Encoding.UTF8.GetString(Templates.LatestCou), "EctdStructureReportLatestCou", null, result);

            // "(new)" in the file name separates this report from the "(hist)" report.
            var fileName = string.Format("{0}_{1}_CoU(new).html", ectdNumber, sequenceNumber);
            // UTF-8 output.
            reportWriter.WriteAllText(fileName, content, Encoding.UTF8);

            // End of the latest-CoU report.
            logger?.Info("eCTD構成レポート(最新CoU)を出力完了");
        }

        /// <summary>
        ///     履歴CoUの構成のレポートを作成します。
        /// </summary>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="xmlCollection">今回提出分のxml情報</param>
        /// <since>2020/09/28</since>
        public void WriteHistoryCou(string ectdNumber, int sequenceNumber, XmlCollectionDto xmlCollection)
        {
            // Lists the CoUs of every submission unit of the collection, grouped by unit.
            logger?.Info("eCTD構成レポート(履歴CoU)の出力に必要な情報を集計中...");

            // Keyword headers match WriteLatestCou, so both reports share the CoU markup in
            // Templates.Cou.
            var result = new
            {
                Templates = new { Shared = Templates.Shared, Cou = Templates.Cou },
                Header = new { EctdNumber = ectdNumber, SequenceNumber = sequenceNumber },
                Body = new
                {
                    KeywordTypeHeaders = new
                    {
                        Columns = new
                        {
                            ColumnSpan = 3,
                            Names = keywordTypes.Select(keywordType => ((dynamic)keywordType).ColumnName)
                        }
                    },
                    SubmissionUnitCous = xmlCollection.SubmissionUnitXmlDtoList
                        .Select(submissionUnit => new {
                            SequenceNumber = submissionUnit.SubmissionDto.SequenceNumber.DataValue,
                            LifeCycle = LifeCycleMap.GetName(submissionUnit.SubmissionUnitCode.DataValue),
                            Cous = CreateCou(submissionUnit, null, xmlCollection)
                                .OrderBy(record => (string)record.Cou.Number, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                                .ThenBy(record => (string)record.Cou.ContextGroupId, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                                .ThenBy(record => (string)record.Cou.PriorityNumber.Value, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                        })
                        .OrderBy(submissionUnit => submissionUnit.SequenceNumber, StringComparison.OrdinalIgnoreCase.WithNaturalSort())
                }
            };

            // Each unit's CoUs are built by CreateCou with no DAO and with the whole collection,
            // so keyword definitions and documents are looked up across all units of the
            // collection, and nothing is read from the database.
            logger?.Info("eCTD構成レポート(履歴CoU)を出力開始");

            // HistoryCou template, cached under its own key.
            var content = razorEngineService.RunCompile(Encoding.UTF8.GetString(Templates.HistoryCou), "EctdStructureReportHistoryCou", null, result);

            // "(hist)" in the file name separates this report from the latest-CoU one.
            var fileName = string.Format("{0}_{1}_CoU(hist).html", ectdNumber, sequenceNumber);
            // UTF-8 output.
            reportWriter.WriteAllText(fileName, content, Encoding.UTF8);

            // End of the history-CoU report.
            logger?.Info("eCTD構成レポート(履歴CoU)を出力完了");
        }

        /// <summary>
        /// Builds one dynamic record per CoU of the unit. When xmlCollectionDto is given, keyword
        /// definitions and documents are searched across all its units; otherwise only in this
        /// unit. The DAO, when given, is used for documents not found there. The Keywords and
        /// Document lambdas are invoked at once per CoU, which happens when the result is
        /// enumerated. Number strips a leading "ich_" or "jp_m" from the CoU code, e.g. "ich_2.3"
        /// gives "2.3", and a null code gives an empty string. Callers sort on Number,
        /// ContextGroupId and PriorityNumber.Value, casting each to string to match the comparer.
        /// </summary>
        private IEnumerable<dynamic> CreateCou(SubmissionUnitXmlDto submissionUnit, LatestDocumentDAO latestDocumentDao = null, XmlCollectionDto xmlCollectionDto = null) =>
            submissionUnit.CoUList.Select(cou => new
            {
                Cou = new
                {
                    Id = cou.CoUId.DataValue,
                    Status = cou.CoUStatus.DataValue,
                    ContextGroupId = cou.ContextGroupId.DataValue,
                    PriorityNumber = new
                    {
                        Value = cou.PriorityNumber.DataValue,
                        UpdateMode = cou.UpdateMode.DataValue
                    },
                    Code = cou.CoUCode.DataValue,
                    CodeSystem = cou.CoUCodeOid.DataValue,
                    OriginalText = cou.CoUOriginalText.DataValue,
                    Number = new Regex("^(ich_|jp_m)").Replace(cou.CoUCode.DataValue ?? "", ""),
                    DocumentId = cou.ReferenceId.DataValue,
                    DocumentReuseIchFlg = cou.DocumentReuse_I ? "Y" : "",
                    DocumentReuseJpFlg = cou.DocumentReuse_O ? "Y" : "",
                    RelatedCouIds = cou.RelatedCoUList
                        .Select(relatedCou => relatedCou.RelatedCoUId.DataValue),
                    StudyDataTabulationFlg = cou.StudyDataFlg ? "Y" : ""
                },
                Keywords = new Func<IEnumerable<dynamic>>(() =>
                {
                    // One list per keyword column, keyed by column name, so every CoU yields a
                    // cell for every header even when it has no keywords.
                    var keywordTypeMap = new Dictionary<string, List<dynamic>>();
                    // Filled in keywordTypes order, so the Values returned below follow the header
                    // order; a duplicate column name would make Add throw.
                    keywordTypes.ForEach(keywordType => { keywordTypeMap.Add(((dynamic)keywordType).ColumnName, new List<dynamic>()); });
                    // Each keyword of the CoU goes into at most one column; keywords that cannot
                    // be placed are dropped without error.
                    cou.KeywordList.ForEach(keyword =>
                    {
                        // The code and its OID identify the keyword in both branches below.
                        var code = keyword.KeywordCode.DataValue;
                        var codeSystem = keyword.KeywordCodeOid.DataValue;

                        // A keyword with no code or no code system is dropped.
                        if(string.IsNullOrEmpty(code) || string.IsNullOrEmpty(codeSystem))
                        {
                            return;
                        }

                        // The list type is compared with the enum member names, so only "CV" and
                        // "KeywordDefinition" are handled and any other value is ignored.
                        if (keyword.KeywordCodeListType.DataValue == KeywordCodeListType.CV.ToString())
                        {
                            // First table entry whose OID is a prefix of the keyword's code
                            // system, so a system with further segments after a known OID still
                            // matches.
                            dynamic keywordType = keywordTypes.Find(kType => codeSystem.StartsWith(((dynamic)kType).CodeSystem));
                            // A CV keyword whose system matches no column is dropped.
                            if (keywordType == null)
                            {
                                return;
                            }

                            // The display name follows the same rule as in the Review report: the
                            // first non-empty of DisplayName and DisplayNameJp, otherwise null.
                            var cv = cvRepository.Find(new CodeSystem(codeSystem), code);
                            // Appended in KeywordList order, so a column can hold several keywords
                            // of the same CoU.
                            keywordTypeMap[keywordType.ColumnName].Add(CreateKeyword(
                                code,
                                codeSystem,
                                Array.Find(new[] { cv?.DisplayName, cv?.DisplayNameJp }, displayName => !string.IsNullOrEmpty(displayName))));
                        }
                        else if (keyword.KeywordCodeListType.DataValue == KeywordCodeListType.KeywordDefinition.ToString())
                        {
                            // With a collection, the first definition in unit order whose code OID
                            // and code both match wins; without one, only this unit's definitions
                            // are searched.
                            var keywordDefinition = xmlCollectionDto != null
                                ? xmlCollectionDto.SubmissionUnitXmlDtoList.SelectMany(su => su.SubmissionDto.ApplicationDto.KeywordDefinitionList)
                                    .FirstOrDefault(kd => kd.KeywordDefinitionCodeOid.DataValue == keyword.KeywordCodeOid.DataValue && kd.KeywordDefinitionCode.DataValue == keyword.KeywordCode.DataValue)
                                : submissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList.Find(kd => kd.KeywordDefinitionCodeOid.DataValue == keyword.KeywordCodeOid.DataValue && kd.KeywordDefinitionCode.DataValue == keyword.KeywordCode.DataValue);
                            // A keyword pointing at no known definition is dropped.
                            if (keywordDefinition == null)
                            {
                                return;
                            }

                            // Unlike the CV branch, the definition's type OID must be prefixed by
                            // the entry's OID and its type code must equal the entry's code, which
                            // picks one of the entries sharing the keyword-definition OID; a null
                            // type OID is treated as empty and so matches no entry.
                            dynamic keywordType = keywordTypes.Find(kType => (keywordDefinition.KeywordDefinitionTypeOid.DataValue ?? "").StartsWith(((dynamic)kType).CodeSystem) && keywordDefinition.KeywordDefinitionType.DataValue == ((dynamic)kType).Code);
                            // A definition whose type has no column is dropped.
                            if (keywordType == null)
                            {
                                return;
                            }

                            // The cell shows the keyword's own code and system with the display
                            // name taken from the matched definition.
                            keywordTypeMap[keywordType.ColumnName].Add(CreateKeyword(
                                keyword.KeywordCode.DataValue,
                                keyword.KeywordCodeOid.DataValue,
                                keywordDefinition.DisplayName.DataValue));
                        }
                    });

                    // One object per column in header order, each wrapping that column's keyword
                    // list, possibly empty.
                    return keywordTypeMap.Values.Select(keywords => new { Keywords = keywords });
                })(),
                Document = new Func<dynamic>(() =>
                {
                    // The CoU's reference id is the document id looked up below.
                    var documentId = cou.ReferenceId.DataValue;
                    // Only documents with an empty update mode are candidates. With a collection,
                    // all units' documents are searched; without one, the ?. chain yields null and
                    // the ?? falls back to this unit's documents. The first match by id wins.
                    var document = (xmlCollectionDto?.SubmissionUnitXmlDtoList.SelectMany(su => su.DocumentList).Where(d => string.IsNullOrEmpty(d.UpdateMode.DataValue)).ToList() ?? submissionUnit.DocumentList.Where(d => string.IsNullOrEmpty(d.UpdateMode.DataValue)).ToList())
                        .Find(d => d.DocumentId.DataValue == documentId);

                    // A document found in the XML takes priority over the database.
                    if (document != null)
                    {
                        // The XML's reuse flag is passed through and rendered as "Y" or empty.
                        return CreateDocument(
                            document.DocumentId.DataValue,
                            document.DocumentTitle.DataValue,
                            document.DocumentPath.DataValue,
                            document.DocumentChecksum.DataValue,
                            document.DocumentIntegrityCheckAlgorithm.DataValue,
                            document.DocumentCharset.DataValue,
                            document.DocumentDescription.DataValue,
                            document.FileReuseFlg);
                    }
                    else
                    {
                        // Fallback read of the latest document by id, used only when a DAO was
                        // given; with no DAO, data stays null.
                        var data = latestDocumentDao?.Select(new DBCondition() { { "DOCUMENT_ID", documentId } }, new List<string>() { "DOCUMENT_ID", "TITLE", "REFERENCE_PATH", "CHECKSUM_VALUE", "CHECKSUM", "CHARSET", "DESCRIPTION" });

                        // CHECKSUM_VALUE fills the checksum field and CHECKSUM fills the algorithm
                        // field. With no data every field is null, and reuse is always reported as
                        // not reused on this path.
                        return CreateDocument(
                            data?.DocumentId,
                            data?.Title,
                            data?.ReferencePath,
                            data?.ChecksumValue,
                            data?.Checksum,
                            data?.Charset,
                            data?.Description,
                            false);
                    }
                })()
            });

        /// <summary>
        ///     現在のインスタンスが使用中の各オブジェクトを破棄します。
        /// </summary>
        /// <since>2020/07/31</since>
        public void Dispose()
        {
            // Releases the writer whose ownership the constructor took.
            this.reportWriter.Dispose();
            // Releases the Razor service and its cached templates, so no Write method may be
            // called after this.
            this.razorEngineService.Dispose();
        }

        /// <summary>
        ///     キーワードの出力用情報を作成します。
        /// </summary>
        /// <param name="code">コード</param>
        /// <param name="codeSystem">コードシステム</param>
        /// <param name="displayName">表示名</param>
        private static object CreateKeyword(string code, string codeSystem, string displayName) =>
            new
            {
                Code = code,
                CodeSystem = codeSystem,
                DisplayName = displayName
            };

        /// <summary>
        ///     文書の出力用情報を作成します。
        /// </summary>
        /// <param name="id">文書ID</param>
        /// <param name="title">タイトル</param>
        /// <param name="path">パス</param>
        /// <param name="checksum">チェックサム</param>
        /// <param name="checkAlgorithm">チェックサムのアルゴリズム</param>
        /// <param name="charset">文字コード</param>
        /// <param name="description">説明</param>
        /// <param name="fileReuse">ファイル再利用の有無</param>
        private static object CreateDocument(string id, string title, string path, string checksum, string checkAlgorithm, string charset, string description, bool fileReuse) =>
            new
            {
                Id = id,
                Title = title,
                Path = path,
                Checksum = checksum,
                CheckAlgorithm = checkAlgorithm,
                Charset = charset,
                Description = description,
                FileReuse = fileReuse ? "Y" : ""
            };
    }
}
