/*
 * Runs the single-unit validation for one submission. It first checks that CHECK_RULE_ON_OFF has a
 * rule in effect by the base date. Like the PDF path, it then loads targets through a
 * ValidationCommonProcess tagged "_Single" (last flag false) and runs every main check type in
 * ascending value order into one result DTO, stopping at the first false return. Unlike that path,
 * it reports progress itself before each check. It also builds a submission-unit XML DTO and
 * returns it with the process's start date.
 */
using Dapper;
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
    /// 単体チェッククラス
    /// </summary>
    public class SingleValidation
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
        /// These three values are stored unchanged and passed to GetVerificationTarget;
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
        public XmlCollectionDto XmlCollection { get; set; } = new XmlCollectionDto(null, 0);
        /// <summary>
        /// Handed to GetVerificationTarget together with XmlCollection; the default is an empty
        /// document.
        /// </summary>
        public XmlDocument XmlInstance { get; set; } = new XmlDocument();

        /// <summary>
        /// Stores every argument as given; when progressChangeListener is omitted it is null, and
        /// the null-conditional OnChange call below sends no progress.
        /// </summary>
        public SingleValidation(string ectdNumber, int sequenceNumber, string originalPackegeRootPath, string applicationRootPath, string businessType, bool doOuterAPCheck, DateTime validationBaseDate, DBAccess dBAccess, ILog logger, CancellationToken cancellationToken, ProgressChangeListener progressChangeListener = null)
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
        /// 単体チェック実行
        /// </summary>
        /// <returns></returns>
        public virtual TotalValidationResult ValidationCheck()
        {
            if (Logger != null)
            {
                // Sends the connector's log output to this logger's Info; with no logger, the
                // connector's Log is left unchanged.
                DbConnector.Log = Logger.Info;
            }
            try
            {
                Logger?.Info("start");
                // Counts rules whose EFFECTIVE_START_DATE is on or before the base date. The date
                // is sent as a string with its time forced to midnight, so a base date at 14:30 is
                // compared as 00:00:00.000 of the same day. The query runs in the connector's
                // current transaction.
                var effectiveData = DbConnector.Connection.QuerySingleOrDefault<int>(@"
                    SELECT
                        COUNT(CHECK_RULE_ID)
                    FROM
                        CHECK_RULE_ON_OFF
                    WHERE
                        EFFECTIVE_START_DATE <= @ValidationBaseDate
                    ", new { ValidationBaseDate = ValidationBaseDate.ToString("yyyy-MM-dd 00:00:00.000") }, DbConnector.Transaction);
                // A count of zero means no rule is in effect for that date. The exception is
                // thrown before any targets are loaded, and the catch below logs it and rethrows
                // it.
                if (effectiveData == 0)
                {
                    throw new ValidationException(ValidationException.ExceptionType.Others, "有効なチェックルールが存在しません。");
                }
                //インスタンス作成
                ValidationCommonProcess validationCommonProcess = new ValidationCommonProcess("_Single", Logger);
                //チェック対象情報の取込み
                validationCommonProcess.GetVerificationTarget(EctdNumber, OriginalPackegeRootPath, SubmissionSerialNumber, ApplicationRootPath,
                                           ValidationBaseDate, DbConnector, DoOuterAPCheck, BusinessType, XmlCollection, XmlInstance, false);
                //チェック結果情報の作成
                var validationResultDto = new ValidationResultDto() { SequenceNumber = SubmissionSerialNumber, ErrorInfoList = new List<ErrorInfoDto>() };
                //単体チェック時のプログレスバー用設定値。
                var allCheckNum = CheckDefine.HonFuncType.Count;
                // The progress counter starts at 1: with five check types, the first OnChange
                // reports (5, 1) and the fifth reports (5, 5).
                var nowCheckNum = 1;

                Logger?.Info("チェック開始");
                //チェッククラス作成開始
                foreach (var callChec in CheckDefine.HonFuncType.OrderBy(row => { return row.Value; }))
                {
                    // Sent before the check runs, so the message names the check now in progress;
                    // the display name comes from GetHonFuncName for that key.
                    ProgressChangeListener?.OnChange(allCheckNum, nowCheckNum, $"提出連続番号:{SubmissionSerialNumber} {CheckDefine.GetHonFuncName(callChec.Key)}" + Environment.NewLine + "を実行中です。");

                    // A false return breaks the loop before nowCheckNum is increased; if the third
                    // of five checks fails, the last report sent was (5, 3).
                    if (!validationCommonProcess.StartCheck(callChec.Key, validationResultDto, CancellationToken))
                    {
                        Logger?.Info("チェック結果エラー判定。");
                        //致命的エラー終了
                        break;
                    }
                    nowCheckNum++;
                }
                // Each main check is matched to the pre-check with the same CheckRuleID; List.Find
                // gives null when there is none.
                Logger?.Info("バリデーション作成");
                //チェックリスト変換
                List<ResultCheckRuleInfoDto> resultRetList = validationCommonProcess.CheckList.ConvertAll(honCheck => new ResultCheckRuleInfoDto(validationCommonProcess.PreCheckList.Find(preCheck => preCheck.CheckRuleInfoDto.CheckRuleID == honCheck.CheckRuleInfoDto.CheckRuleID), honCheck));

                //xmlControl作成
                SubmissionUnitXmlDto lastControlDto;
                // For serial number 1, the latest entry in SubmissionUnitXmlDtoList is copied as
                // it is; for later serials it is merged with the process's MergeDto. Last() throws
                // InvalidOperationException if the list is empty.
                if (SubmissionSerialNumber == 1)
                {
                    //メモリ上にコピー
                    lastControlDto = XmlCollection.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().DeepCopy();
                }
                else
                {
                    // Both inputs go through DeepCopy before MergeEach, with MergeDto first and
                    // the latest unit second, and the result is built into a new
                    // SubmissionUnitXmlDto.
                    lastControlDto = CheckPreparation.MergeEach(new List<SubmissionUnitXmlDto> { validationCommonProcess.MergeDto.DeepCopy(), XmlCollection.SubmissionUnitXmlDtoList.Last<SubmissionUnitXmlDto>().DeepCopy() }, new SubmissionUnitXmlDto(), 0, 2);
                }
                // 戻り値セット
                Logger?.Info("end");

                // Unlike PDFCheck, this passes the built DTO and the process's StartDate into the
                // result.
                return new TotalValidationResult(EctdNumber, SubmissionSerialNumber, BusinessType, ValidationBaseDate, XmlCollection, resultRetList, validationResultDto, lastControlDto, validationCommonProcess.StartDate);
            }
            catch (Exception exception)
            {
                Logger?.Error("異常発生しました。", exception);
                // A bare throw keeps the original stack trace, so a ValidationException raised
                // above reaches the caller unchanged after logging.
                throw;
            }
        }
    }
}
