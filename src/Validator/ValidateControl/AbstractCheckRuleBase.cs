/*
 * Base class for a single check rule. The factory fills the public properties with the submission
 * context and the rule's CheckRuleInfoDto. Callers then run StartValidate, which logs the rule and
 * its parameters, calls the subclass's Validate and logs each resulting message. Subclasses build
 * their result with CreateErrorInfo, which turns a pass/fail flag and a message list into an
 * ErrorInfoDto carrying the rule's error category. Logger may stay null, because every log call
 * here is null-conditional.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using lanvaRen.Common.Constants;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using log4net;
using static lanvaRen.Validator.ValidationLib;

namespace lanvaRen.Validator.ValidateControl
{
    /// <summary>
    /// チェック仕様基底シンプルルールクラス
    /// </summary>
    public abstract class AbstractCheckRuleBase
    {
        #region プロパティ

        /// <summary>
        /// Logger
        /// </summary>
        public ILog Logger { get; set; }

        #region チェック向け引数（カスタマイズ箇所）
        /// <summary>
        /// 対象のgenponパスリスト
        /// </summary>
        public List<string> GenponPathList { get; set; }

        /// <summary>
        /// 対象のgenponパス
        /// </summary>
        public string GenponPath { get; set; }

        /// <summary>
        /// application配下のパス
        /// </summary>
        public string OriginalPackegeRootPath { get; set; }

        /// <summary>
        /// application配下のパス
        /// </summary>
        public string AppliPath { get; set; }

        /// <summary>
        /// 統合だったsubmissionUnitXml形式
        /// </summary>
        public SubmissionUnitXmlDto MergedSubmissionUnit { get; set; }

        /// <summary>
        /// 提出単位Xml形式
        /// </summary>
        public XmlCollectionDto XmlCollectionDto { get; set; }

        /// <summary>
        /// チェック仕様情報（チェック機能単位の情報）
        /// </summary>
        public CheckRuleInfoDto CheckRuleInfoDto { get; set; }

        /// <summary>
        /// 提出通番を格納する
        /// </summary>
        public int SubmissionSerialNum { get; set; }

        /// <summary>
        /// ECTD番号
        /// </summary>
        public string EctdNumber { get; set; }

        /// <summary>
        /// 外部APチェックを行うか
        /// </summary>
        public bool DoOuterAPCheck { get; set; }

        /// <summary>
        /// submissionXmlインスタンス
        /// </summary>
        public XmlDocument XmlDocument { get; set; }

        /// <summary>
        /// DB接続情報
        /// </summary>
        public DBAccess DbAccess { get; set; }

        /// <summary>
        /// プログレスチェンジ(デリゲートハンドルを追加する：onProgressChange)
        /// </summary>
        public ProgressChangeListener ProgressChange { get; set; }
        #endregion

        #endregion

        #region メソッド

        /// <summary>
        /// 各チェック仕様処理では、追加でチェック対象を取って現在日付時点に最新情報の条件と一致すれば、Okを返す
        /// </summary>
        /// <returns>チェック結果</returns>
        public abstract ErrorInfoDto Validate();

        /// <summary>
        /// チェック処理
        /// </summary>
        /// <returns>検査結果</returns>
        public ErrorInfoDto StartValidate()
        {
            // CheckRuleInfoDto is read without a null check here and in the finally block, so it
            // must be set before StartValidate is called.
            Logger?.Info($"ルールID:{CheckRuleInfoDto.CheckRuleID} Name:{CheckRuleInfoDto.CheckFuncName} Class:{CheckRuleInfoDto.CheckFuncClass} チェック開始します。");

            // Gives the finally block a value to read; Validate's result replaces it when Validate
            // returns normally.
            var errorInfoDto = new ErrorInfoDto(CheckRuleInfoDto);

            try
            {
                // パラメータリスト表示
                string param = string.Empty;
                // Builds one string of all parameters, each prefixed with its index; parameters
                // "A" and "B" give " [0]A [1]B".
                for (int i = 0; i < CheckRuleInfoDto.CheckRuleParameterDtoList.Count; i++)
                {
                    param += $" [{i}]{CheckRuleInfoDto.CheckRuleParameterDtoList[i].Parameter}";
                }

                Logger?.Debug("パラメータリスト：" + param);

                // チェック処理
                errorInfoDto = Validate();
            }
            finally
            {
                // Runs whether or not Validate throws. No exception is caught, so a failure still
                // propagates after the messages of the current result have been logged.
                foreach (var message in errorInfoDto.ErrorMessage)
                {
                    Logger?.Info($"ルールID:{CheckRuleInfoDto.CheckRuleID} 機能区分：{CheckRuleInfoDto.CheckFuncKubun} チェック結果：{errorInfoDto.ErrorType} message:{message}");
                }
            }

            return errorInfoDto;
        }

        /// <summary>
        /// インスタンス作成
        /// </summary>
        /// <param name="checkResult">チェック対象</param>
        /// <param name="errorMessage">パラメータ</param>
        /// <returns>判定結果オブジェクト</returns>
        protected ErrorInfoDto CreateErrorInfo(bool checkResult, List<string> errorMessage)
        {
            ErrorInfoDto dto = new ErrorInfoDto(CheckRuleInfoDto)
            {
                ErrorType = checkResult ? ValidationResult.OK : CheckRuleInfoDto.ErrorKubun,

                ErrorMessage = new List<string>(),
            };

            // errorMessage must not be null. Duplicates are removed in first-seen order, so
            // ["x","y","x"] becomes ["x","y"], and messages are kept even when checkResult is
            // true.
            if (errorMessage.Count > 0)
            {
                dto.ErrorMessage.AddRange(errorMessage.Distinct());
            }

            return dto;
        }
        #endregion
    }
}
