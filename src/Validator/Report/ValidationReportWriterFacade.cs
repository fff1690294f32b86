/*
 * Writes every result file for one validation run. OutputReport derives the life cycle and a
 * cover-letter flag, prepares either a fresh zip file or an emptied directory, and then writes the
 * rule CSV followed by the validation report through one shared IReportWriter. When an eCTD report
 * root is given, it repeats the same preparation there and writes seven eCTD structure reports.
 * The returned result records only the validation report's root and zip name.
 */
using System.IO;
using System.Linq;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.Validator.Report.EctdStructureReport;
using lanvaRen.Validator.Result;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using log4net;
using lanvaRen.Common.Constants;

namespace lanvaRen.Validator.Report
{
    /// <summary>
    /// バリデーション結果ファイル出力を集約するクラス。
    /// </summary>
    public class ValidationReportWriterFacade
    {
        private readonly ILog logger;

        public ValidationReportWriterFacade(ILog logger = null)
        {
            this.logger = logger;
        }

        /// <summary>
        /// バリデーション結果ファイルの出力を行う。
        /// </summary>
        /// <param name="totalValidationResult"></param>
        /// <param name="validationRootPath"></param>
        /// <param name="validationResultRootPath"></param>
        /// <param name="validationResultEctdReportRootPath"></param>
        /// <param name="compress"></param>
        /// <param name="dbAccess"></param>
        /// <returns></returns>
        public virtual OutputReportResult OutputReport(TotalValidationResult totalValidationResult, string validationRootPath, string validationResultRootPath, string validationResultEctdReportRootPath, bool compress, DBAccess dbAccess)
        {
            var ectdId = totalValidationResult.EctdNumber;
            var revisionNo = totalValidationResult.SequenceNumber;
            var startDate = totalValidationResult.ImportStartTime;

            // The life cycle comes from the submission unit code of the last entry in the
            // submission unit list, and both report writers receive it.
            logger?.Info("eCTDv4バリデータ結果出力を開始");


            // 表示モード
            var lifeCycle = LifeCycleHelper.FromJpSubmissionUnitCode(totalValidationResult.XmlCollection.SubmissionUnitXmlDtoList.Last()?.SubmissionUnitCode.DataValue);
            logger?.Debug($"ライフサイクル種別: {LifeCycleMap.GetName(lifeCycle)}");

            // カバーレターの有無を調査する
            var coverLetterPath = Path.Combine(validationRootPath, "m1", "jp", "cover.pdf");
            // The flag is true only when m1/jp/cover.pdf exists under the validation root.
            var coverLetterFlg = File.Exists(coverLetterPath);
            logger?.Debug($"カバーレター有無: {coverLetterFlg}");

            var outputReportResult = new OutputReportResult();
            // ZipFile is set only in compressed mode and stays unset otherwise.
            outputReportResult.ValidationReport = new ValidationReportResult(validationResultRootPath);


            IReportWriter writer;

            if (compress)
            {
                // The name is the eCTD number, the sequence number and the import start time to
                // the minute, such as ABC_0003_ followed by a 12-digit yyyyMMddHHmm stamp, so two
                // runs in the same minute share a name.
                var validResult = $"{ectdId}_{revisionNo}_{startDate:yyyyMMddHHmm}.zip";
                var zipPath = Path.Combine(validationResultRootPath, validResult);
                
                if (File.Exists(zipPath))
                {
                    // An archive left from an earlier run with the same name is removed before the
                    // new writer is created.
                    File.Delete(zipPath);
                }

                Directory.CreateDirectory(validationResultRootPath);

                writer = new ZipReportWriter(zipPath);
                outputReportResult.ValidationReport.ZipFile = validResult;
            }
            else
            {
                if (Directory.Exists(validationResultRootPath))
                {
                    // Uncompressed output deletes the whole result root recursively, including
                    // files this method did not create, so the directory holds only this run's
                    // reports.
                    Directory.Delete(validationResultRootPath, true);
                }

                Directory.CreateDirectory(validationResultRootPath);

                writer = new FileReportWriter(validationResultRootPath);
            }

            // Both reports share one writer, which is disposed only after the second report has
            // finished.
            using (writer)
            {
                new RuleReportWriter(writer, logger)
                    .Write(totalValidationResult, lifeCycle);
                new ValidationReportWriter(writer, logger)
                    .Write(totalValidationResult, lifeCycle, coverLetterFlg, dbAccess);
            }

            // A null eCTD report root skips the structure reports.
            if (validationResultEctdReportRootPath != null)
            {
                if (compress)
                {
                    var ectdResult = $"{ectdId}_{revisionNo}_{startDate:yyyyMMddHHmm}.zip";
                    var path = Path.Combine(validationResultEctdReportRootPath, ectdResult);
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    Directory.CreateDirectory(validationResultEctdReportRootPath);
                    writer = new ZipReportWriter(path);
                }
                else
                {
                    if (Directory.Exists(validationResultEctdReportRootPath))
                    {
                        // This root is also wiped recursively, so it must not be the result root
                        // or one of its parents, or the reports just written are lost.
                        Directory.Delete(validationResultEctdReportRootPath, true);
                    }

                    Directory.CreateDirectory(validationResultEctdReportRootPath);

                    writer = new FileReportWriter(validationResultEctdReportRootPath);
                }

                // The latest-COU report reads the merged latest submission unit, and the other six
                // read the XML collection.
                using (var ectdStructureReportWriter = new EctdStructureReportWriter(writer, dbAccess, logger))
                {
                    logger?.Info("eCTD構成レポートの出力を開始");
                    ectdStructureReportWriter.WriteAp(ectdId, revisionNo, totalValidationResult.XmlCollection);
                    ectdStructureReportWriter.WriteReview(ectdId, revisionNo, totalValidationResult.XmlCollection);
                    ectdStructureReportWriter.WriteAr(ectdId, revisionNo, totalValidationResult.XmlCollection);
                    ectdStructureReportWriter.WriteKeywordDefinition(ectdId, revisionNo, totalValidationResult.XmlCollection);
                    ectdStructureReportWriter.WriteDocument(ectdId, revisionNo, totalValidationResult.XmlCollection);
                    ectdStructureReportWriter.WriteLatestCou(ectdId, revisionNo, totalValidationResult.LatestMergedSubmissionUnit);
                    ectdStructureReportWriter.WriteHistoryCou(ectdId, revisionNo, totalValidationResult.XmlCollection);
                    logger?.Info("eCTD構成レポートの出力を終了");
                }
            }

            logger?.Info("eCTDv4バリデータ結果出力を終了");

            return outputReportResult;
        }
    }
}
