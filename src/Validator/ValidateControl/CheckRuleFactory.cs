/*
 * Builds the list of check rule objects for one submission. The constructor captures the
 * submission context: paths, XML data, serial number, eCTD number, XmlDocument, database access,
 * the outer-AP switch and the logger. Create reads the main-check rules and PreCreate the
 * pre-check rules from CheckRuleDataAccess for the given date and classifications, and both pass
 * the rows to CreateRuleInstance. That method creates each rule's class by name through reflection
 * and copies the captured context into it, so the objects are ready for StartValidate.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using log4net;

namespace lanvaRen.Validator.ValidateControl
{
    /// <summary>
    /// チェック仕様ファクトリクラス
    /// </summary>
    public class CheckRuleFactory
    {
        #region プロパティ

        /// <summary>
        /// Logger
        /// </summary>
        private ILog _logger { get; set; } = null;
        /// <summary>
        /// These fields keep the references the caller passed in. Every created rule receives the
        /// same objects, so a change one rule makes to a shared list, DTO or XmlDocument is seen by
        /// the others.
        /// </summary>
        private XmlCollectionDto _submissionXmlDto;
        private string _applicationRootPath = string.Empty;
        private List<string> _genponPathList = new List<string>();
        private string _genponPath = string.Empty;
        private int _submissionSerialNum;
        private string _ectdNum = string.Empty;
        private XmlDocument _xmlInstance;
        private DBAccess _dbConnector;
        /// <summary>
        /// Used twice: as a filter argument in both rule queries and as each rule's DoOuterAPCheck
        /// value.
        /// </summary>
        private bool _doOuterAPCheck = true;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="applicationRootPath">アプリケーションパス</param>
        /// <param name="genponPathList">GenponPathList</param>
        /// <param name="genponPath">genponPath</param>
        /// <param name="submissionXmlDto">XmlDto</param>
        /// <param name="submissionSerialNum">submissionSerialNum</param>
        /// <param name="ectdNum">ectdNum</param>
        /// <param name="xmlInstance">xml</param>
        /// <param name="dbConnector">DbConnector</param>
        /// <param name="doOuterAPCheck">外部APチェックスイッチ</param>
        /// <param name="logger">logger</param>
        public CheckRuleFactory(string applicationRootPath,
            List<string> genponPathList,
            string genponPath,
            XmlCollectionDto submissionXmlDto,
            int submissionSerialNum,
            string ectdNum,
            XmlDocument xmlInstance,
            DBAccess dbConnector,
            bool doOuterAPCheck,
            ILog logger
            )
        {
            _applicationRootPath = applicationRootPath;
            _genponPathList = genponPathList;
            _genponPath = genponPath;
            _submissionXmlDto = submissionXmlDto;
            _submissionSerialNum = submissionSerialNum;
            _ectdNum = ectdNum;
            _xmlInstance = xmlInstance;
            _dbConnector = dbConnector;
            _doOuterAPCheck = doOuterAPCheck;
            _logger = logger;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 新版起動用
        /// </summary>
        /// <param name="submissionApplicationDate">チェック日時</param>
        /// <param name="receptionType">受付番号種別</param>
        /// <param name="eCTDtype">eCTD種別</param>
        /// <param name="lifeCycleType">ライフサイクル種別</param>
        /// <param name="mergeDto">マージされたXmlDataオブジェクト</param>
        /// <param name="isPdfAnnotationCheck">PDFのみ差分文書有効チェックを行うか</param>
        /// <param name="businessType">業務区分</param>
        /// <returns>チェック項目リスト</returns>
        public List<AbstractCheckRuleBase> Create(DateTime submissionApplicationDate, string receptionType, string eCTDtype, string lifeCycleType, SubmissionUnitXmlDto mergeDto, bool isPdfAnnotationCheck, string businessType)
        {
            // A new data access object is created on every call, over the same DBAccess that the
            // rules later receive.
            var dataAccessObject = new CheckRuleDataAccess(_dbConnector);
            var dtoList = dataAccessObject.SelectCheckRuleHonCheck(submissionApplicationDate, receptionType, eCTDtype, lifeCycleType, isPdfAnnotationCheck, _doOuterAPCheck, businessType);
            return CreateRuleInstance(dtoList, mergeDto);
        }

        /// <summary>
        /// 前処理用
        /// </summary>
        /// <param name="honCheckList">本チェックで使う項目</param>
        /// <param name="submissionApplicationDate">チェック日時</param>
        /// <param name="receptionType">受付番号種別</param>
        /// <param name="eCTDtype">eCTD種別</param>
        /// <param name="lifeCycleType">ライフサイクル種別</param>
        /// <param name="mergeDto">マージされたXmlDataオブジェクト</param>
        /// <param name="isPdfAnnotationCheck">PDFのみ差分文書有効チェックを行うか</param>
        /// <param name="businessType">業務区分</param>
        /// <returns>チェック項目リスト</returns>
        public List<AbstractCheckRuleBase> PreCreate(List<AbstractCheckRuleBase> honCheckList, DateTime submissionApplicationDate, string receptionType, string eCTDtype, string lifeCycleType, SubmissionUnitXmlDto mergeDto, bool isPdfAnnotationCheck, string businessType)
        {
            var dataAccessObject = new CheckRuleDataAccess(_dbConnector);
            // Follows the same flow as Create, except that the pre-check rule query supplies the
            // rows.
            var dtoList = dataAccessObject.SelectCheckRulePreCheck(submissionApplicationDate, receptionType, eCTDtype, lifeCycleType, isPdfAnnotationCheck, _doOuterAPCheck, businessType);
            return CreateRuleInstance(dtoList, mergeDto);
        }

        /// <summary>
        /// インスタンスを作成する
        /// </summary>
        /// <param name="ruleDtoList">チェック仕様表のリスト</param>
        /// <param name="mergeDto">SubmissionUnitXmlDtoオブジェクト</param>
        /// <returns>SimpleCheckRuleBaseオブジェクトのリスト</returns>
        private List<AbstractCheckRuleBase> CreateRuleInstance(List<DB.Extend.Model.CheckRuleInfoDto> ruleDtoList, SubmissionUnitXmlDto mergeDto)
        {
            List<AbstractCheckRuleBase> listSimpleCheckRuleBase = new List<AbstractCheckRuleBase>();

            foreach (var ruleDto in ruleDtoList)
            {
                _logger?.Debug($"インスタンス作成{ruleDto.CheckFuncClass} {ruleDto.CheckFuncKubun} {ruleDto.CheckFuncName} {ruleDto.CheckFunctionID} {ruleDto.CheckRuleID}");

                // CheckFuncClass from the rule table is a bare class name, and prefixing the
                // Checker namespace gives the full name to resolve; for example, "Foo" becomes
                // "lanvaRen.Validator.ValidateControl.Checker.Foo".
                var inClassObjectName = "lanvaRen.Validator.ValidateControl.Checker." + ruleDto.CheckFuncClass;

                // Type.GetType with a namespace-qualified name and no assembly name searches only
                // the calling assembly and the core library. The class must therefore live there,
                // have a public parameterless constructor and derive from AbstractCheckRuleBase.
                // Otherwise GetType returns null or the cast fails, and the exception stops
                // creation of the whole list.
                var shmIns = (AbstractCheckRuleBase)System.Type.GetType(inClassObjectName).InvokeMember(null, System.Reflection.BindingFlags.CreateInstance, null, null, new object[] { });
                // OriginalPackegeRootPath and ProgressChange are not assigned here, so they keep
                // their defaults unless the caller sets them afterwards.
                shmIns.GenponPathList = _genponPathList;
                shmIns.GenponPath = _genponPath;
                shmIns.AppliPath = _applicationRootPath;
                // Every rule created in one call shares the same merged DTO that was passed to
                // Create or PreCreate.
                shmIns.MergedSubmissionUnit = mergeDto;
                shmIns.XmlCollectionDto = _submissionXmlDto;
                shmIns.CheckRuleInfoDto = ruleDto;
                shmIns.SubmissionSerialNum = _submissionSerialNum;
                shmIns.EctdNumber = _ectdNum;
                shmIns.DoOuterAPCheck = _doOuterAPCheck;
                shmIns.XmlDocument = _xmlInstance;
                shmIns.DbAccess = _dbConnector;
                shmIns.Logger = _logger;

                // The output keeps the order of ruleDtoList, so the query's row order decides the
                // run order when callers iterate the list.
                listSimpleCheckRuleBase.Add(shmIns);
            }

            return listSimpleCheckRuleBase;
        }
        #endregion
    }
}
