/*
 * Validates one submission by running a single-validation check and, optionally, a PDF annotation
 * check in parallel, then merges their results. Both checks share a cancellation token whose
 * source is kept in a field, so a Cancel call from another thread can stop them while Validate
 * waits. Progress flows from each check's ProgressChangeListener to a ProgressManager, which sums
 * the total and done counts over all listeners and forwards them to the caller's handler. A
 * cancellation or any task failure makes Validate return null.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.Validator.Report;
using lanvaRen.Validator.Result;
using lanvaRen.Validator.ValidateControl;
using lanvaRen.Validator.XmlControl.XmlParse.DataConroller;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace lanvaRen.Validator
{
    public class ValidationLib
    {
        private readonly ILog logger;
        /// <summary>
        /// Set only while Validate is running. Cancel uses it, and it is cleared on both return
        /// paths.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;

        public delegate void OnValidationProgressChangeHandler(int total, int done, string message);

        public ValidationLib(ILog logger = null)
        {
            this.logger = logger;
        }

        public TotalValidationResult Validate(
            string ectdNumber,
            int sequenceNumber,
            int sequence,
            string businessType,
            DateTime validationBaseDate,
            DateTime importStartTime,
            DBAccess dBAccess,
            string originalRootPath,
            string validationRootPath,
            OnValidationProgressChangeHandler onValidationProgressChangeHandler = null,
            bool doPdfCheck = true,
            bool doOuterApCheck = true
            )
        {
            logger?.Info($"バリデーション処理開始 eCTD受付番号：{ectdNumber} 提出連続番号：{sequenceNumber} 連番：{sequence}");

            Task<TotalValidationResult> pdfAnnotationCheckTask = null;
            Task<TotalValidationResult> singleValidationTask;

            // The source is disposed when this block ends.
            using (var cts = cancellationTokenSource = new CancellationTokenSource())
            {
                var progress = new ProgressManager(onValidationProgressChangeHandler);
                var tasks = new List<Task>();

                // Each check gets its own progress listener, all created before the first task
                // starts. The reported totals are the sum of all listeners.
                var singleValidation = CreateSingleValidation(ectdNumber, sequenceNumber, originalRootPath, validationRootPath, businessType, validationBaseDate, doOuterApCheck, dBAccess, logger, cancellationTokenSource.Token, progress.CreateListener());
                // Null when the PDF check is skipped, so only the single-validation listener
                // counts toward the totals.
                var pdfListener = doPdfCheck ? progress.CreateListener() : null;
                logger?.Info($"バリデーション処理[単一バリデーション]開始 eCTD受付番号：{ectdNumber} 提出連続番号：{sequenceNumber} 連番：{sequence}");
                singleValidationTask = Task.Run(() => singleValidation.ValidationCheck(), cancellationTokenSource.Token);
                tasks.Add(singleValidationTask);

                if (doPdfCheck)
                {
                    var PDFAnnotationCheck = CreatePdfAnnotationCheck(ectdNumber, sequenceNumber, originalRootPath, validationRootPath, businessType, validationBaseDate, doOuterApCheck, dBAccess, logger, cancellationTokenSource.Token, pdfListener);
                    logger?.Info($"バリデーション処理[PDF注釈チェック]開始 eCTD受付番号：{ectdNumber} 提出連続番号：{sequenceNumber} 連番：{sequence}");
                    pdfAnnotationCheckTask = Task.Run(() => PDFAnnotationCheck.PDFCheck(), cancellationTokenSource.Token);
                    tasks.Add(pdfAnnotationCheckTask);
                }

                try
                {
                    // WaitAll wraps any task failure in AggregateException, not only cancellation,
                    // so an exception thrown by either check also ends in the null return below.
                    System.Threading.Tasks.Task.WaitAll(tasks.ToArray());
                    logger?.Info($"全バリデーション終了 eCTD受付番号：{ectdNumber} 提出連続番号：{sequenceNumber} 連番：{sequence}");
                }
                catch (Exception e) when (e is OperationCanceledException || e is AggregateException)
                {
                    // 処理が中断された
                    logger?.Error($"全バリデーション中断 eCTD受付番号：{ectdNumber} 提出連続番号：{sequenceNumber} 連番：{sequence}", e);
                    // Cleared before returning so that a later Cancel call does nothing. The using
                    // block still disposes the source.
                    cancellationTokenSource = null;
                    return null;
                }
            }

            cancellationTokenSource = null;

            logger?.Info($"バリデーション処理終了 eCTD受付番号：{ectdNumber} 提出連続番号：{sequenceNumber} 連番：{sequence}");

            // Result is read only after WaitAll succeeded, so it does not block. The import start
            // time is set on the single-validation result only, before merging.
            singleValidationTask.Result.ImportStartTime = importStartTime;

            if (pdfAnnotationCheckTask != null)
            {
                // The merged list always has the single-validation result first.
                return TotalValidationResult.Merge(new List<TotalValidationResult>
                {
                    singleValidationTask.Result,
                    pdfAnnotationCheckTask?.Result
                });

            }
            else
            {
                return TotalValidationResult.Merge(new List<TotalValidationResult>
                {
                    singleValidationTask.Result
                });
            }
        }

        public virtual OutputReportResult OutputValidationReport(TotalValidationResult totalValidationResult, string validationRootPath, string validationResultRootPath, DBAccess dbAccess, string validationResultEctdReportRootPath, bool compress)
        {
            return CreateValidationReportWriterFacade(logger).OutputReport(totalValidationResult, validationRootPath, validationResultRootPath, validationResultEctdReportRootPath, compress, dbAccess);
        }

        protected virtual SingleValidation CreateSingleValidation(string ectdNumber, int sequenceNumber, string originalRootPath, string validationRootPath, string businessType, DateTime validationBaseDate, bool doOuterApCheck, DBAccess dBAccess, ILog logger, CancellationToken cancellationToken, ProgressChangeListener progressChangeListener)
        {
            return new SingleValidation(ectdNumber, sequenceNumber, originalRootPath, validationRootPath, businessType, doOuterApCheck, validationBaseDate, dBAccess, logger, cancellationToken, progressChangeListener);
        }

        protected virtual PdfAnnotationCheck CreatePdfAnnotationCheck(string ectdNumber, int sequenceNumber, string originalRootPath, string validationRootPath, string businessType, DateTime validationBaseDate, bool doOuterApCheck, DBAccess dBAccess, ILog logger, CancellationToken cancellationToken, ProgressChangeListener progressChangeListener)
        {
            return new PdfAnnotationCheck(ectdNumber, sequenceNumber, originalRootPath, validationRootPath, businessType, doOuterApCheck, validationBaseDate, dBAccess, logger, cancellationToken, progressChangeListener);
        }

        protected virtual ValidationReportWriterFacade CreateValidationReportWriterFacade(ILog logger)
        {
            return new ValidationReportWriterFacade(logger);
        }

        public virtual void Cancel()
        {
            logger?.Debug("バリデーション処理キャンセル指示");
            // The null-conditional call makes this do nothing when no validation is running.
            cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Keeps every listener it created and reports their sums. With listeners at total 100,
        /// done 40 and total 20, done 20, the handler receives total 120 and done 60.
        /// </summary>
        public class ProgressManager
        {
            private readonly OnValidationProgressChangeHandler handler;
            private readonly List<ProgressChangeListener> watchList = new List<ProgressChangeListener>();

            public ProgressManager(OnValidationProgressChangeHandler handler)
            {
                this.handler = handler;
            }

            public void OnProgressChange(string message)
            {
                var total = 0;
                var done = 0;

                watchList.ForEach(w =>
                {
                    total += w.Total;
                    done += w.Done;
                });
                // The handler is optional. With none, the sums are computed and discarded.
                handler?.Invoke(total, done, message);
            }

            public ProgressChangeListener CreateListener()
            {
                var listener = new ProgressChangeListener(this);
                watchList.Add(listener);
                return listener;
            }
        }

        public class ProgressChangeListener
        {
            private readonly ProgressManager parent;
            public int Total { get; private set; }
            public int Done { get; private set; }
            public string Message { get; private set; } = string.Empty;

            public ProgressChangeListener(ProgressManager parent)
            {
                this.parent = parent;
            }

            /// <summary>
            /// Updates the stored values and notifies the manager only when total, done or message
            /// differs from the last call, so repeated identical reports are dropped.
            /// </summary>
            public void OnChange(int total, int done, string message)
            {
                var changed = false;
                if (Total != total)
                {
                    Total = total;
                    changed = true;
                }

                if (Done != done)
                {
                    Done = done;
                    changed = true;
                }

                if (!Message.Equals(message))
                {
                    Message = message;
                    changed = true;
                }

                // The notification runs on the thread pool, so the caller's handler is invoked
                // asynchronously, off the checking thread, and separate notifications may arrive
                // in any order.
                if (changed)
                    Task.Run(() => parent.OnProgressChange(message));
            }
        }
    }
}
