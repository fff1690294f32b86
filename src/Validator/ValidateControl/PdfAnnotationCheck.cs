/*
 * Runs the PDF annotation form of the validation pipeline for one submission unit and packages the
 * outcome as a TotalValidationResult. The constructor only stores settings. PDFCheck sends the
 * database log to the logger and has a ValidationCommonProcess tagged "_PDF" load the check
 * targets, passing true as its last flag. It then runs every main check type, in ascending order
 * of its defined value, against one shared ValidationResultDto. A check that returns false ends
 * the loop, and each main check is then paired with its pre-check by rule ID to build the result
 * list.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.Validator.Result;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using static lanvaRen.Validator.ValidationLib;

namespace lanvaRen.Validator.ValidateControl
{
    /// <summary>
    /// PDFAnnotationチェッククラス
    /// </summary>
    public class PdfAnnotationCheck
    {
        /// <summary>
        /// ectd規格番号
        /// </summary>
        private string EctdNumber { get; }
        /// <summary>
        /// 提出単位連番
        /// </summary>
        private int SubmissionSerialNumber { get; }
        /// <summary>
        /// These three values are stored unchanged and handed to GetVerificationTarget;
        /// BusinessType also goes into the returned result.
        /// </summary>
        private string OriginalPackegeRootPath { get; }
        private string ApplicationRootPath { get; }
        private string BusinessType { get; }
        /// <summary>
        /// バリデーション基準日
        /// </summary>
        private DateTime ValidationBaseDate { get; set; }
        /// <summary>
        /// DB接続
        /// </summary>
        private DBAccess DbConnector { get; }
        /// <summary>
        /// 外部照会チェック実施判定。
        /// </summary>
        private bool DoOuterAPCheck { get; }
        /// <summary>
        /// バリデーションキャンセルトークン
        /// </summary>
        public CancellationToken CancellationToken { get; set; }
        /// <summary>
        /// 出力制御用プログレスバー
        /// </summary>
        private ProgressChangeListener ProgressChangeListener { get; }
        /// <summary>
        /// ロガー
        /// </summary>
        public ILog Logger { get; set; }
        /// <summary>
        /// XmlCollection
        /// </summary>
        public XmlCollectionDto XmlCollection { get; set; } = new XmlCollectionDto(null,0);
        /// <summary>
        /// Handed to GetVerificationTarget together with XmlCollection; its default is an empty
        /// document, and only XmlCollection is put into the returned result.
        /// </summary>
        public XmlDocument XmlInstance { get; set; } = new XmlDocument();

        /// <summary>
        /// Stores every argument as given; progressChangeListener may be omitted, in which case
        /// every check's ProgressChange is set to null before it runs.
        /// </summary>
        public PdfAnnotationCheck(string ectdNumber, int sequenceNumber, string originalPackegeRootPath, string applicationRootPath, string businessType, bool doOuterAPCheck, DateTime validationBaseDate, DBAccess dBAccess, ILog logger, CancellationToken cancellationToken, ProgressChangeListener progressChangeListener = null)
        {
            EctdNumber = ectdNumber;
            SubmissionSerialNumber = sequenceNumber;
            OriginalPackegeRootPath = originalPackegeRootPath;
            ApplicationRootPath = applicationRootPath;
            BusinessType = businessType;
            DoOuterAPCheck = doOuterAPCheck;
            ValidationBaseDate = validationBaseDate;
            DbConnector = dBAccess;
            CancellationToken = cancellationToken;
            ProgressChangeListener = progressChangeListener;
            Logger = logger;
        }

        /// <summary>
        /// PDF Annotationチェック実行
        /// </summary>
        /// <returns></returns>
        public virtual TotalValidationResult PDFCheck()
        {
            if(Logger != null)
            {
                // Routes the database layer's log output to this logger's Info; when Logger is
                // null, the connector's existing Log is left as it was.
                DbConnector.Log = Logger.Info;
            }
            try
            {
                Logger?.Info("start");
                //インスタンス作成
                ValidationCommonProcess validationCommonProcess = new ValidationCommonProcess("_PDF", Logger);
                //チェック対象情報の取込み
                validationCommonProcess.GetVerificationTarget(EctdNumber, OriginalPackegeRootPath, SubmissionSerialNumber, ApplicationRootPath,
                                           ValidationBaseDate, DbConnector, DoOuterAPCheck, BusinessType, XmlCollection, XmlInstance, true);
                //チェック結果情報の作成
                var validationResultDto = new ValidationResultDto() { SequenceNumber = SubmissionSerialNumber, ErrorInfoList = new List<ErrorInfoDto>() };

                Logger?.Info("チェック開始");
                //チェッククラス作成開始
                foreach (var callChec in CheckDefine.HonFuncType.OrderBy(row => { return row.Value; }))
                {
                    // This is set again before each StartCheck call rather than once, so every
                    // entry in CheckList at that moment carries the listener. This class sends no
                    // progress updates itself.
                    validationCommonProcess.CheckList.ForEach(row => row.ProgressChange = ProgressChangeListener);

                    // All checks write into the same validationResultDto. A false return is
                    // treated as fatal and the remaining check types are skipped, but the results
                    // gathered up to that point are still returned below.
                    if (!validationCommonProcess.StartCheck(callChec.Key, validationResultDto, CancellationToken))
                    {
                        Logger?.Info("チェック結果エラー判定。");
                        //致命的エラー終了
                        break;
                    }
                }
                // Each main-check entry is paired with the pre-check that has the same
                // CheckRuleID; List.Find returns null when no pre-check has that ID, so a pair can
                // carry a null pre-check.
                Logger?.Info("バリデーション作成");
                //チェックリスト変換
                var resultRetList = validationCommonProcess.CheckList.ConvertAll(honCheck => new ResultCheckRuleInfoDto(validationCommonProcess.PreCheckList.Find(preCheck => preCheck.CheckRuleInfoDto.CheckRuleID == honCheck.CheckRuleInfoDto.CheckRuleID), honCheck));

                // 戻り値セット
                Logger?.Info("end");
                // Passes null where SingleValidation supplies the built submission-unit DTO, and
                // gives no start date.
                return new TotalValidationResult(EctdNumber, SubmissionSerialNumber, BusinessType, ValidationBaseDate, XmlCollection, resultRetList, validationResultDto, null);

            }
            catch (Exception exception)
            {
                Logger?.Error("異常発生しました。", exception);
                // A bare throw rethrows after logging and keeps the original stack trace, so
                // callers see the underlying exception type unchanged.
                throw;
            }
        }
    }
}
