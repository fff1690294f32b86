/*
 * Loads check-rule definitions for a submission date and turns the flat joined rows into one
 * CheckRuleInfoDto per rule, each with an ordered list of parameters. SelectCheckRuleHonCheck
 * reads CHECK_RULE rows, SelectCheckRulePreCheck reads PRECONDITION_RULE rows joined to their
 * check rules, and SelectReferenceDate returns the effective start date nearest the submission
 * date among the rule data in force. All three build their SQL the same way: they append filters
 * for business type, reception type, eCTD type, lifecycle type and the tool flag to a base query,
 * then bind the date as a single string parameter. The two rule readers then overlay values from
 * common parameters through CommonParameterDataAccess. Finally they fold consecutive rows with the
 * same CHECK_RULE_ID into one DTO, which depends on the ORDER BY on rule id and sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;
using lanvaRen.DB.Extend.DataTable;
using lanvaRen.DB.Extend.Model;

namespace lanvaRen.Validator.Control.DataAccess
{
    /// <summary>
    /// チェック：チェックルールデータソースアクセスクラス
    /// </summary>
    public class CheckRuleDataAccess : MCheckRuleFactoryDAO
    {
        #region 初期化処理

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dba">データベースアクセス</param>
        public CheckRuleDataAccess(lanvaRen.DB.BaseDAO.DB.DBAccess dba)
            : base(dba)
        {
        }

        #endregion

        #endregion

        #region 検索処理/メソッド

        /// <summary>
        /// チェックルールマスタ検索
        /// </summary>
        /// <param name="submissionApplicationDate">申請日</param>
        /// <returns>検索結果</returns>
        public List<CheckRuleInfoDto> SelectCheckRuleHonCheck(DateTime submissionApplicationDate, string receptionType, string eCTDtype, string lifeCycleType, bool isPdfAnnotationCheck, bool doOuterAPCheck, string businessType)
        {
            // The two CTEs keep only the parameter and common parameter rows whose effective range
            // covers the date, and a null bound counts as open. Because every join is LEFT, a rule
            // with no parameter detail still gives one row with a null PARASEQ. A rule can also
            // give several rows per sequence when more than one on/off or error category row
            // matches. A rule with no on/off row passes the date test through coalesce, but it is
            // dropped by the flag condition appended below, since NULL = 1 is not true.
            string cmdTxt = @" 
                WITH 
                    [RULEPARA] AS(
                        SELECT
                            [CHECK_RULE_PARAMETER].[CHECK_RULE_ID],
                            [CHECK_RULE_PARAMETER].[PARAMETER],
                            [CHECK_RULE_PARAMETER].[SEQUENCE]
                        FROM
                            [CHECK_RULE_PARAMETER]
                        WHERE
                            @submissionApplicationDate BETWEEN coalesce([CHECK_RULE_PARAMETER].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([CHECK_RULE_PARAMETER].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                    ), 
                    [COMPARA] AS(
                        SELECT
                            [COMMON_PARAMETER].[COMMON_PARAMETER_ID],
                            [COMMON_PARAMETER].[PARAMETER],
                            [COMMON_PARAMETER].[MESSAGE]
                        FROM
                            [COMMON_PARAMETER]
                        WHERE
                            @submissionApplicationDate BETWEEN coalesce([COMMON_PARAMETER].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([COMMON_PARAMETER].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                    )
                SELECT
                    [CHECK_FUNCTION].[CHECK_FUNCTION_ID],
                    [CHECK_FUNCTION].[NAME],
                    [CHECK_FUNCTION].[CATEGORY],
                    [CHECK_FUNCTION].[CHECK_IMPLEMENTATION_CLASS],
                    [CHECK_FUNCTION].[PARAMETER] AS CFPARAMETER,
                    [CHECK_RULE].[CHECK_RULE_ID],
                    [CHECK_RULE].[CHECK_RULE_NOTIFICATION_ID],
                    [CHECK_RULE].[EXECUTION_ORDER],
                    [CHECK_RULE].[VERIFICATION_TARGET],
                    [CHECK_RULE].[TARGET_ELEMENT],
                    [CHECK_RULE].[RECEIPT_DISABLED_FLAG],
                    [RULEPARA].[PARAMETER] AS CRPARAMETER,
                    [CHECK_RULE_PARAMETER_DETAIL].[CHECK_RULE_PARAMETER_SEQUENCE] AS PARASEQ,
                    [CHECK_RULE_PARAMETER_DETAIL].[COMMON_PARAMETER_ID],
                    [ERROR_CATEGORY].[NEW_DRUG_ERROR_CATEGORY],
                    [ERROR_CATEGORY].[GENERIC_DRUG_ERROR_CATEGORY],
                    [ERROR_CATEGORY].[OTHER_ERROR_CATEGORY],
                    [COMPARA].[MESSAGE]
                FROM
                   [CHECK_RULE]
                    LEFT JOIN [CHECK_FUNCTION] ON [CHECK_FUNCTION].[CHECK_FUNCTION_ID] = [CHECK_RULE].[CHECK_FUNCTION_ID]
                    LEFT JOIN [CHECK_RULE_ON_OFF] ON [CHECK_RULE_ON_OFF].[CHECK_RULE_ID] = [CHECK_RULE].[CHECK_RULE_ID]
                    LEFT JOIN [CHECK_RULE_PARAMETER_DETAIL] ON [CHECK_RULE_PARAMETER_DETAIL].[CHECK_RULE_ID] = [CHECK_RULE].[CHECK_RULE_ID]
                    LEFT JOIN [RULEPARA] ON [RULEPARA].[CHECK_RULE_ID] = [CHECK_RULE_PARAMETER_DETAIL].[CHECK_RULE_ID] AND [RULEPARA].[SEQUENCE] = [CHECK_RULE_PARAMETER_DETAIL].[CHECK_RULE_PARAMETER_SEQUENCE]
                    LEFT JOIN [ERROR_CATEGORY] ON [ERROR_CATEGORY].[CHECK_RULE_ID] = [CHECK_RULE].[CHECK_RULE_ID]
                    LEFT JOIN [COMPARA] ON [CHECK_RULE_PARAMETER_DETAIL].[COMMON_PARAMETER_ID] = [COMPARA].[COMMON_PARAMETER_ID]
                WHERE
                    1 = 1
                    AND @submissionApplicationDate BETWEEN coalesce([CHECK_RULE_ON_OFF].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([CHECK_RULE_ON_OFF].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                    AND @submissionApplicationDate BETWEEN coalesce([ERROR_CATEGORY].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([ERROR_CATEGORY].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                ";

            // チェックルールONOFF
            if (businessType == Common.Constants.BusinessType.NewDrug || businessType == Common.Constants.BusinessType.GenericDrug)
            {
                // NewDrug and GenericDrug both test NEW_DRUG_ON_OFF_FLAG, Regenerative tests
                // GENERIC_DRUG_ON_OFF_FLAG, and any other value, null included, tests
                // OTHER_ON_OFF_FLAG. The error category chosen after the query follows the same
                // mapping, so change both places together.
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[NEW_DRUG_ON_OFF_FLAG] = 1";
            }
            else if (businessType == Common.Constants.BusinessType.Regenerative)
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[GENERIC_DRUG_ON_OFF_FLAG] = 1";
            }
            else
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[OTHER_ON_OFF_FLAG] = 1";
            }

            // 受信区分
            switch (receptionType)
            {
                // Only "1" and "2" add a condition. Any other receptionType, null included,
                // matches no case, so rules are returned whatever their initial or revision flags
                // are.
                case "1":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_ON_INITIAL] = 1";
                    break;
                case "2":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_ON_REVISION] = 1";
                    break;
            }

            // eCTD種別
            switch (eCTDtype)
            {
                // Only the three listed eCTD types narrow the result. Any other value leaves the
                // eCTD flags untested.
                case "jp_initial_a":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_A] = 1";
                    break;
                case "jp_initial_b":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_B] = 1";
                    break;
                case "jp_initial_c":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_C] = 1";
                    break;
            }

            // ライフサイクル区分
            switch (lifeCycleType)
            {
                // Only "jp_ctd" and "jp_response" add a lifecycle condition. Other values leave
                // both lifecycle flags untested.
                case "jp_ctd":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE] = 1";
                    break;
                case "jp_response":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ANSWER_LIFECYCLE] = 1";
                    break;
            }

            // 外部APツール連携実施フラグ
            if (!doOuterAPCheck)
            {
                // When the external tool check is not run, rules marked TOOL_DISABLED_FLAG are
                // excluded. When it is run, that flag is not tested at all.
                cmdTxt = cmdTxt + " AND [CHECK_RULE].[TOOL_DISABLED_FLAG] = 0";
            }

            // 注釈チェックフラグ
            if (isPdfAnnotationCheck)
            {
                // The annotation flag splits the rules into two disjoint sets. When it is set,
                // only rules with function id 54 are returned; otherwise every rule except those
                // is returned, so one call never returns both sets.
                cmdTxt = cmdTxt + " AND [CHECK_RULE].[CHECK_FUNCTION_ID] = 54";
            }
            else
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE].[CHECK_FUNCTION_ID] <> 54";
            }

            // The grouping loop below starts a new DTO only when CHECK_RULE_ID differs from the
            // previous row's, so all rows of a rule must be adjacent. Without this ordering one
            // rule would be split into several DTOs. Sorting PARASEQ ascending puts the parameters
            // in sequence order.
            cmdTxt = cmdTxt + " ORDER BY [CHECK_RULE].CHECK_RULE_ID ASC, PARASEQ ASC";

            // The date is bound as a string in a fixed format with milliseconds, the same shape as
            // the coalesce bounds in the SQL. Every BETWEEN therefore compares against the same
            // value.
            DbCommand cmd = this.CreateDbCommand(cmdTxt);
            List<ColumnParameter> columnParmeters = new List<ColumnParameter>
            {
                new ColumnParameter("submissionApplicationDate", DbType.String, submissionApplicationDate.ToString("yyyy-MM-dd HH:mm:ss.fff"))
            };
            DataTable dt = this.Select(cmd, columnParmeters);

            // resultlist holds one model per result row, while retList receives the grouped DTOs
            // that are returned.
            List<MCheckRuleFactory> resultlist = new List<MCheckRuleFactory>();
            List<CheckRuleInfoDto> retList = new List<CheckRuleInfoDto>();

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MCheckRuleFactory model = new MCheckRuleFactory();
                    // ConvDataRow maps the row's columns onto a new model, and that model replaces
                    // the instance created on the line above.
                    model = ConvDataRow<MCheckRuleFactory>(dt.Rows[i]);
                    resultlist.Add(model);
                }

                // This access object is created only when there are rows, and it shares this
                // object's dbAccess, so its queries go through the same database access.
                CommonParameterDataAccess commonParameterDataAccess = new CommonParameterDataAccess(this.dbAccess);

                foreach (MCheckRuleFactory ruleFactory in resultlist)
                {
                    // 共通パラメータが登録されている場合
                    if (!string.IsNullOrEmpty(ruleFactory.CommonParameterId))
                    {
                        // This runs one query for each row that carries a common parameter id, so
                        // a rule with several such rows queries once per row. Only the first
                        // returned row is read.
                        DataTable resultCommonParameterDt = commonParameterDataAccess.SelectCommonParameter(submissionApplicationDate, ruleFactory.CommonParameterId);

                        // CRParameter is replaced only when the common PARAMETER is non-empty. The
                        // message, by contrast, is always taken from the column named by MESSAGE,
                        // so a null table sets Message to null.
                        if (!string.IsNullOrEmpty(resultCommonParameterDt?.Rows[0]["PARAMETER"].ToString()))
                        {
                            ruleFactory.CRParameter = resultCommonParameterDt?.Rows[0]["PARAMETER"].ToString();
                        }

                        // 共通パラメータからエラーメッセージを取得して設定
                        ruleFactory.Message = resultCommonParameterDt?.Rows[0][MESSAGE].ToString();
                    }
                }

                // Both sentinels start at minus one, so the first row always opens a new rule.
                // paraSeq then tracks the last sequence added to the current rule, so consecutive
                // duplicate rows add nothing.
                decimal chkId = decimal.MinusOne;
                decimal paraSeq = decimal.MinusOne;

                // 各ルールに対して処理を行う
                foreach (MCheckRuleFactory ruleModel in resultlist)
                {
                    // 新しいルールの場合
                    if (ruleModel.CheckRuleId != chkId)
                    {
                        // The sequence is reset to 0 for each new rule. As a result, a first row
                        // whose PARASEQ is 0 compares equal and adds no parameter.
                        paraSeq = 0;

                        // 返却用のモデルを作成
                        CheckRuleInfoDto checkRuleInfoModel = new CheckRuleInfoDto()
                        {
                            CheckFunctionID = ruleModel.CheckFunctionId,
                            CheckFuncName = ruleModel.Name,
                            CheckFuncKubun = ruleModel.Category,
                            CheckFuncClass = ruleModel.CheckImplementationClass,
                            Parameter = ruleModel.CfParameter,
                            CheckRuleID = decimal.ToInt32(ruleModel.CheckRuleId.Value),
                            CheckRuleNotificationID = ruleModel.CheckRuleNotificationId,
                            SortNo = ruleModel.ExecutionOrder,
                            ErrorMessage = string.Empty,
                            TargetXPath = ruleModel.VerificationTarget,
                            TargetElement = ruleModel.TargetElement,
                            ReceiptDisabledFlag = ruleModel.ReceiptDisabledFlag,
                        };

                        // エラー区分取得し設定
                        if (businessType == Common.Constants.BusinessType.NewDrug || businessType == Common.Constants.BusinessType.GenericDrug)
                        {
                            // The error category is picked with the same business-type mapping as
                            // the on/off flag. Value is read directly, so the chosen category
                            // column must be non-null for the rule.
                            checkRuleInfoModel.ErrorKubun = decimal.ToInt32(ruleModel.NewDrugErrorCategory.Value);
                        }
                        else if (businessType == Common.Constants.BusinessType.Regenerative)
                        {
                            checkRuleInfoModel.ErrorKubun = decimal.ToInt32(ruleModel.GenericDrugErrorCategory.Value);
                        }
                        else
                        {
                            checkRuleInfoModel.ErrorKubun = decimal.ToInt32(ruleModel.OtherErrorCategory.Value);
                        }

                        // The first row's message becomes the DTO message. A later row of the same
                        // rule with a new sequence and a message overwrites it.
                        checkRuleInfoModel.Message = ruleModel.Message;

                        // エラーメッセージが設定される場合は、パラメータをスキップする
                        if (ruleModel.Paraseq.HasValue && ruleModel.Paraseq != paraSeq
                                && string.IsNullOrEmpty(ruleModel.Message))
                        {
                            // A row whose common parameter supplied a message is not added as a
                            // parameter. Rows with a null PARASEQ, from rules without parameter
                            // details, give a DTO with an empty list.
                            CheckRuleParameterDto checkRuleParameterModel = new CheckRuleParameterDto()
                            {
                                Parameter = ruleModel.CRParameter,
                                ParameterNo = decimal.ToInt32(ruleModel.Paraseq.Value)
                            };

                            checkRuleInfoModel.CheckRuleParameterDtoList.Add(checkRuleParameterModel);
                            paraSeq = checkRuleParameterModel.ParameterNo;
                        }

                        // The DTO is added before chkId is updated, so the following rows of the
                        // same rule take the else branch and find it in retList.
                        retList.Add(checkRuleInfoModel);
                        chkId = checkRuleInfoModel.CheckRuleID;
                    }
                    else
                    {
                        // 返却データのチェックパラメータ設定
                        if (ruleModel.Paraseq.HasValue && ruleModel.Paraseq != paraSeq
                                && string.IsNullOrEmpty(ruleModel.Message))
                        {
                            // A row is added as a parameter only when its sequence differs from
                            // the last one added and it has no message. A repeated sequence
                            // produced by the joins is therefore dropped.
                            CheckRuleParameterDto checkRuleParameterModel = new CheckRuleParameterDto()
                            {
                                Parameter = ruleModel.CRParameter,
                                ParameterNo = decimal.ToInt32(ruleModel.Paraseq.Value)
                            };

                            // Find looks up the DTO by id. Because the rows are sorted by rule id,
                            // this is always the DTO added last.
                            retList.Find(r => r.CheckRuleID == chkId).CheckRuleParameterDtoList.Add(checkRuleParameterModel);
                            paraSeq = checkRuleParameterModel.ParameterNo;
                            // continue skips the message step, because a row that was added as a
                            // parameter has an empty message.
                            continue;
                        }

                        // エラーメッセージが設定される場合は、メッセージを設定する
                        if (ruleModel.Paraseq.HasValue && ruleModel.Paraseq != paraSeq
                                && !string.IsNullOrEmpty(ruleModel.Message))
                        {
                            // A row with a new sequence and a message overwrites the rule's
                            // message, and paraSeq is left unchanged. Trace for rule 5 with rows
                            // (seq 1, "A", no message), (seq 2, message "M") and (seq 3, "C", no
                            // message): the parameters are 1:A and 3:C, and the message is "M".
                            retList.Find(r => r.CheckRuleID == chkId).Message = ruleModel.Message;
                        }
                    }
                }
            }
            else
            {
                //件数が0件の場合
                return new List<CheckRuleInfoDto>();
            }

            // A rule with no result rows is simply absent from this list, and an empty result
            // returns a new empty list on the branch above.
            return retList;
        }

        /// <summary>
        /// プレチェック用チェックルールマスタ検索
        /// </summary>
        /// <param name="submissionApplicationDate">申請日</param>
		/// <param name="receptionType">申請区分</param>
		/// <param name="eCTDtype">eCTD種別</param>
		/// <param name="lifeCycleType">ライフサイクル区分</param>
		/// <param name="doOuterAPCheck">外部APツール連携チェック実施</param>
        /// <returns>検索結果</returns>
        public List<CheckRuleInfoDto> SelectCheckRulePreCheck(DateTime submissionApplicationDate, string receptionType, string eCTDtype, string lifeCycleType, bool isPdfAnnotationCheck, bool doOuterAPCheck, string businessType)
        {
            // The query starts from PRECONDITION_RULE and reaches the check rule through a LEFT
            // JOIN. The function comes from PRE_CHECK_FUNCTION_ID, the target from
            // VERIFICATION_TARGET on the precondition rule, and the parameters from the
            // precondition parameter tables. The remaining columns, and every appended filter, use
            // CHECK_RULE, so a precondition row with no matching check rule fails the flag
            // conditions.
            string cmdTxt = @"
                WITH 
                    [PRERULEPARA] AS(
                        SELECT
                            [PRECONDITION_RULE_PARAMETER].[PRECONDITION_RULE_ID],
                            [PRECONDITION_RULE_PARAMETER].[PARAMETER],
                            [PRECONDITION_RULE_PARAMETER].[PRECONDITION_RULE_PARAMETER_SEQUENCE]
                        FROM
                            [PRECONDITION_RULE_PARAMETER]
                        WHERE
                            @submissionApplicationDate BETWEEN coalesce([PRECONDITION_RULE_PARAMETER].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([PRECONDITION_RULE_PARAMETER].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                    ), 
                    [COMPARA] AS(
                        SELECT
                            [COMMON_PARAMETER].[COMMON_PARAMETER_ID],
                            [COMMON_PARAMETER].[PARAMETER],
                            [COMMON_PARAMETER].[MESSAGE]
                        FROM
                            [COMMON_PARAMETER]
                        WHERE
                            @submissionApplicationDate BETWEEN coalesce([COMMON_PARAMETER].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([COMMON_PARAMETER].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                    )
                    SELECT
                    [CHECK_FUNCTION].[CHECK_FUNCTION_ID],
                    [CHECK_FUNCTION].[NAME],
                    [CHECK_FUNCTION].[CATEGORY],
                    [CHECK_FUNCTION].[CHECK_IMPLEMENTATION_CLASS],
                    [CHECK_FUNCTION].[PARAMETER] AS CFPARAMETER,
                    [CHECK_RULE].[CHECK_RULE_ID],
                    [CHECK_RULE].[CHECK_RULE_NOTIFICATION_ID],
                    [CHECK_RULE].[EXECUTION_ORDER],
                    [PRECONDITION_RULE].[VERIFICATION_TARGET],
                    [CHECK_RULE].[TARGET_ELEMENT],
                    [CHECK_RULE].[RECEIPT_DISABLED_FLAG],
                    [PRERULEPARA].[PARAMETER] AS CRPARAMETER,
                    [PRECONDITION_RULE_PARAMETER_DETAIL].[PRECONDITION_RULE_PARAMETER_SEQUENCE] AS PARASEQ,
                    [PRECONDITION_RULE_PARAMETER_DETAIL].[COMMON_PARAMETER_ID],
                    [ERROR_CATEGORY].[NEW_DRUG_ERROR_CATEGORY],
                    [ERROR_CATEGORY].[GENERIC_DRUG_ERROR_CATEGORY],
                    [ERROR_CATEGORY].[OTHER_ERROR_CATEGORY],
                    [COMPARA].[MESSAGE]
                FROM
                    [PRECONDITION_RULE]
                    LEFT JOIN [CHECK_RULE] ON [PRECONDITION_RULE].[CHECK_RULE_ID] = [CHECK_RULE].[CHECK_RULE_ID]
                    LEFT JOIN [CHECK_FUNCTION] ON [CHECK_FUNCTION].[CHECK_FUNCTION_ID] = [PRECONDITION_RULE].[PRE_CHECK_FUNCTION_ID]
                    LEFT JOIN [PRECONDITION_RULE_PARAMETER_DETAIL] ON [PRECONDITION_RULE_PARAMETER_DETAIL].[PRECONDITION_RULE_ID] = [PRECONDITION_RULE].[PRECONDITION_RULE_ID]
                    LEFT JOIN [PRERULEPARA] ON [PRERULEPARA].[PRECONDITION_RULE_ID] = [PRECONDITION_RULE_PARAMETER_DETAIL].[PRECONDITION_RULE_ID] AND [PRERULEPARA].[PRECONDITION_RULE_PARAMETER_SEQUENCE] = [PRECONDITION_RULE_PARAMETER_DETAIL].[PRECONDITION_RULE_PARAMETER_SEQUENCE]
                    LEFT JOIN [CHECK_RULE_ON_OFF] ON [CHECK_RULE_ON_OFF].[CHECK_RULE_ID] = [CHECK_RULE].[CHECK_RULE_ID]
                    LEFT JOIN [ERROR_CATEGORY] ON [ERROR_CATEGORY].[CHECK_RULE_ID] = [CHECK_RULE].[CHECK_RULE_ID]
                    LEFT JOIN [COMPARA] ON [PRECONDITION_RULE_PARAMETER_DETAIL].[COMMON_PARAMETER_ID] = [COMPARA].[COMMON_PARAMETER_ID]
                WHERE
                    1 = 1
                    AND @submissionApplicationDate BETWEEN coalesce([CHECK_RULE_ON_OFF].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([CHECK_RULE_ON_OFF].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                    AND @submissionApplicationDate BETWEEN coalesce([ERROR_CATEGORY].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([ERROR_CATEGORY].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                ";

            // チェックルールONOFF
            if (businessType == Common.Constants.BusinessType.NewDrug || businessType == Common.Constants.BusinessType.GenericDrug)
            {
                // This uses the same business-type-to-flag mapping as the main check, and the
                // error category below follows it as well.
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[NEW_DRUG_ON_OFF_FLAG] = 1";
            }
            else if (businessType == Common.Constants.BusinessType.Regenerative)
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[GENERIC_DRUG_ON_OFF_FLAG] = 1";
            }
            else
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[OTHER_ON_OFF_FLAG] = 1";
            }

            // 受信区分
            switch (receptionType)
            {
                case "1":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_ON_INITIAL] = 1";
                    break;
                case "2":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_ON_REVISION] = 1";
                    break;
            }

            // eCTD種別
            switch (eCTDtype)
            {
                case "jp_initial_a":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_A] = 1";
                    break;
                case "jp_initial_b":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_B] = 1";
                    break;
                case "jp_initial_c":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_C] = 1";
                    break;
            }

            // ライフサイクル区分
            switch (lifeCycleType)
            {
                case "jp_ctd":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE] = 1";
                    break;
                case "jp_response":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ANSWER_LIFECYCLE] = 1";
                    break;
            }

            // 外部APツール連携実施フラグ
            if (!doOuterAPCheck)
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE].[TOOL_DISABLED_FLAG] = 0";
            }

            // 注釈チェックフラグ
            if (isPdfAnnotationCheck)
            {
                // The annotation filter tests the check rule's CHECK_FUNCTION_ID, not the
                // precondition rule's PRE_CHECK_FUNCTION_ID that supplies the function columns.
                cmdTxt = cmdTxt + " AND [CHECK_RULE].[CHECK_FUNCTION_ID] = 54";
            }
            else
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE].[CHECK_FUNCTION_ID] <> 54";
            }

            // Rows are grouped by CHECK_RULE_ID, not by precondition rule. Several precondition
            // rules on one check rule therefore become a single DTO whose function and target come
            // from that group's first row. Their parameters are interleaved by PARASEQ, and a
            // sequence equal to the previous row's is dropped.
            cmdTxt = cmdTxt + " ORDER BY [CHECK_RULE].CHECK_RULE_ID ASC, PARASEQ ASC";

            DbCommand cmd = this.CreateDbCommand(cmdTxt);
            List<ColumnParameter> columnParmeters = new List<ColumnParameter>
            {
                new ColumnParameter("submissionApplicationDate", DbType.String, submissionApplicationDate.ToString("yyyy-MM-dd HH:mm:ss.fff"))
            };
            DataTable srcResult = this.Select(cmd, columnParmeters);

            List<MCheckRuleFactory> resultlist = new List<MCheckRuleFactory>();
            List<CheckRuleInfoDto> retList = new List<CheckRuleInfoDto>();

            if (srcResult.Rows.Count > 0)
            {
                //roopでmodelに変更
                for (int i = 0; i < srcResult.Rows.Count; i++)
                {
                    MCheckRuleFactory model = new MCheckRuleFactory();
                    // As in the main check, each row is mapped to a model, and the instance
                    // created on the line above is replaced.
                    model = ConvDataRow<MCheckRuleFactory>(srcResult.Rows[i]);
                    resultlist.Add(model);
                }

                // The common parameter lookup shares this object's dbAccess and is used only for
                // rows with a non-empty CommonParameterId.
                CommonParameterDataAccess commonParameterDataAccess = new CommonParameterDataAccess(this.dbAccess);

                foreach (MCheckRuleFactory ruleFactory in resultlist.Where(r => string.IsNullOrEmpty(r.CommonParameterId) == false))
                {
                    // In the pre-check, a common parameter in force on the date replaces CRPARAMETER,
                    // even when it is empty; with none in force the rule's own parameter stays.
                    // Unlike the main check, no message is taken from it here.
                    DataTable resultCommonParameterDt = commonParameterDataAccess.SelectCommonParameter(submissionApplicationDate, ruleFactory.CommonParameterId);

                    ruleFactory.CRParameter = resultCommonParameterDt?.Rows[0]["PARAMETER"].ToString() ?? ruleFactory.CRParameter;
                }

                // The sentinels are minus one, so the first row opens a new DTO. paraSeq tracks
                // the last sequence added within the current group.
                decimal chkId = decimal.MinusOne;
                decimal paraSeq = decimal.MinusOne;

                // 各ルールに対して処理を行う
                foreach (MCheckRuleFactory ruleModel in resultlist)
                {
                    // 新しいルールの場合
                    if (ruleModel.CheckRuleId != chkId)
                    {
                        // The reset to 0 means a first row with PARASEQ 0 adds no parameter.
                        paraSeq = 0;

                        // 返却用のモデルを作成
                        CheckRuleInfoDto checkRuleInfoModel = new CheckRuleInfoDto()
                        {
                            CheckFunctionID = ruleModel.CheckFunctionId,
                            CheckFuncName = ruleModel.Name,
                            CheckFuncKubun = ruleModel.Category,
                            CheckFuncClass = ruleModel.CheckImplementationClass,
                            Parameter = ruleModel.CfParameter,
                            CheckRuleID = decimal.ToInt32(ruleModel.CheckRuleId.Value),
                            CheckRuleNotificationID = ruleModel.CheckRuleNotificationId,
                            SortNo = ruleModel.ExecutionOrder,
                            ErrorMessage = string.Empty,
                            TargetXPath = ruleModel.VerificationTarget,
                            TargetElement = ruleModel.TargetElement
                        };

                        // エラー区分取得し設定
                        if (businessType == Common.Constants.BusinessType.NewDrug || businessType == Common.Constants.BusinessType.GenericDrug)
                        {
                            // The error category column is chosen by business type, and Value
                            // requires that column to be non-null.
                            checkRuleInfoModel.ErrorKubun = decimal.ToInt32(ruleModel.NewDrugErrorCategory.Value);
                        }
                        else if (businessType == Common.Constants.BusinessType.Regenerative)
                        {
                            checkRuleInfoModel.ErrorKubun = decimal.ToInt32(ruleModel.GenericDrugErrorCategory.Value);
                        }
                        else
                        {
                            checkRuleInfoModel.ErrorKubun = decimal.ToInt32(ruleModel.OtherErrorCategory.Value);
                        }

                        // Unlike the main check, ReceiptDisabledFlag is not copied, so it keeps
                        // whatever the DTO initializes it to. The message comes only from the
                        // group's first row and no later row replaces it.
                        checkRuleInfoModel.Message = ruleModel.Message;

                        // 返却データのチェックパラメータ設定
                        if (ruleModel.Paraseq.HasValue && ruleModel.Paraseq != paraSeq)
                        {
                            CheckRuleParameterDto checkRuleParameterModel = new CheckRuleParameterDto()
                            {
                                Parameter = ruleModel.CRParameter,
                                ParameterNo = decimal.ToInt32(ruleModel.Paraseq.Value)
                            };

                            checkRuleInfoModel.CheckRuleParameterDtoList.Add(checkRuleParameterModel);
                            paraSeq = checkRuleParameterModel.ParameterNo;
                        }

                        retList.Add(checkRuleInfoModel);
                        chkId = checkRuleInfoModel.CheckRuleID;
                    }
                    else
                    {
                        // 返却データのチェックパラメータ設定
                        if (ruleModel.Paraseq.HasValue && ruleModel.Paraseq != paraSeq)
                        {
                            CheckRuleParameterDto checkRuleParameterModel = new CheckRuleParameterDto()
                            {
                                Parameter = ruleModel.CRParameter,
                                ParameterNo = decimal.ToInt32(ruleModel.Paraseq.Value)
                            };

                            // With sorted rows, Find returns the DTO added last. A repeated
                            // PARASEQ from extra join rows fails the inequality and is skipped.
                            retList.Find(r => r.CheckRuleID == chkId).CheckRuleParameterDtoList.Add(checkRuleParameterModel);
                            paraSeq = checkRuleParameterModel.ParameterNo;
                        }
                    }
                }
            }
            // When the query returns no rows, the list is returned empty.
            return retList;
        }

        /// <summary>
        /// 適用開始日取得
        /// </summary>
        /// <param name="submissionApplicationDate">申請日</param>
        /// <param name="receptionType">申請区分</param>
        /// <param name="eCTDtype">eCTD種別</param>
        /// <param name="lifeCycleType">ライフサイクル区分</param>
        /// <param name="doOuterAPCheck">外部APツール連携チェック実施</param>
        /// <returns>適用開始日</returns>
        public DateTime? SelectReferenceDate(DateTime submissionApplicationDate, string receptionType, string eCTDtype, string lifeCycleType, bool doOuterAPCheck, string businessType)
        {
            // This fragment has no WITH keyword because it becomes the RULE CTE spliced into the
            // statement built below. The inner join keeps only rules that have an on/off row in
            // force, and the filters appended next complete that CTE's WHERE. No annotation filter
            // is added here.
            string cmdTxt = @"
                    [RULE] AS(
                        SELECT [CHECK_RULE].CHECK_RULE_ID AS ID
                        FROM
                            [CHECK_RULE]
                            INNER JOIN [CHECK_RULE_ON_OFF] ON [CHECK_RULE_ON_OFF].[CHECK_RULE_ID] = [CHECK_RULE].[CHECK_RULE_ID]
                        WHERE
                            @submissionApplicationDate BETWEEN coalesce([CHECK_RULE_ON_OFF].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([CHECK_RULE_ON_OFF].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
            ";

            // チェックルールONOFF
            if (businessType == Common.Constants.BusinessType.NewDrug || businessType == Common.Constants.BusinessType.GenericDrug)
            {
                // This uses the same business-type-to-flag mapping as the two rule readers, so
                // RULE selects the same check rules those queries filter on.
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[NEW_DRUG_ON_OFF_FLAG] = 1";
            }
            else if(businessType == Common.Constants.BusinessType.Regenerative)
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[GENERIC_DRUG_ON_OFF_FLAG] = 1";
            }
            else
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE_ON_OFF].[OTHER_ON_OFF_FLAG] = 1";
            }

            // 受信区分
            switch (receptionType)
            {
                // As in the readers, only "1" and "2" restrict the reception flags.
                case "1":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_ON_INITIAL] = 1";
                    break;
                case "2":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_ON_REVISION] = 1";
                    break;
            }

            // eCTD種別
            switch (eCTDtype)
            {
                case "jp_initial_a":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_A] = 1";
                    break;
                case "jp_initial_b":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_B] = 1";
                    break;
                case "jp_initial_c":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ECTD_C] = 1";
                    break;
            }

            // ライフサイクル区分
            switch (lifeCycleType)
            {
                case "jp_ctd":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE] = 1";
                    break;
                case "jp_response":
                    cmdTxt = cmdTxt + " AND [CHECK_RULE].[APPLYING_FLAG_FOR_ANSWER_LIFECYCLE] = 1";
                    break;
            }

            // 外部APツール連携実施フラグ
            if (!doOuterAPCheck)
            {
                cmdTxt = cmdTxt + " AND [CHECK_RULE].[TOOL_DISABLED_FLAG] = 0";
            }

            // The closing parenthesis ends the RULE CTE. It is appended after every filter so that
            // all of them fall inside the CTE's WHERE.
            cmdTxt = cmdTxt + " )";

            // ONOFF keeps every on/off row in force on the date, not just those of RULE or of the
            // business type. RULEPARA, PARADETAIL and PRERULE are limited to RULE ids, and
            // PARADETAIL has no date filter of its own. Each of the five branches is DISTINCT, but
            // UNION ALL can repeat a date across branches, which is harmless because only one date
            // is returned.
            cmdTxt = @"
                WITH
                    [ONOFF] AS(
                        SELECT *
                        FROM
                            [CHECK_RULE_ON_OFF]
                        WHERE
                            @submissionApplicationDate BETWEEN coalesce([CHECK_RULE_ON_OFF].[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([CHECK_RULE_ON_OFF].[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                        ),
                     " + cmdTxt + @",
                    [RULEPARA] AS(
                        SELECT *
                        FROM
                            [CHECK_RULE_PARAMETER]
                            INNER JOIN [RULE] AS R1 ON CHECK_RULE_PARAMETER.[CHECK_RULE_ID] = R1.ID
                        WHERE
                            @submissionApplicationDate BETWEEN coalesce(CHECK_RULE_PARAMETER.[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce(CHECK_RULE_PARAMETER.[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                        ),
                    [PARADETAIL] AS(
                        SELECT * 
                        FROM [CHECK_RULE_PARAMETER_DETAIL] 
                        INNER JOIN [RULE] AS R1 ON CHECK_RULE_PARAMETER_DETAIL.[CHECK_RULE_ID] = R1.ID
                        ),
                    [PRERULE] AS(
                        SELECT *
                        FROM
                            [PRECONDITION_RULE]
                            INNER JOIN [RULE] AS R1 ON [PRECONDITION_RULE].[CHECK_RULE_ID] = R1.ID 
                        )

                SELECT DISTINCT
                    RULEPARA.[EFFECTIVE_START_DATE] AS STARTTIME
                FROM
                    [RULEPARA]

                UNION ALL

                SELECT DISTINCT
                    PREPARA.[EFFECTIVE_START_DATE] AS STARTTIME
                FROM
                    [PRECONDITION_RULE_PARAMETER] AS PREPARA
                    INNER JOIN [PRERULE] ON PREPARA.[PRECONDITION_RULE_ID] = PRERULE.[PRECONDITION_RULE_ID]
                WHERE
                    @submissionApplicationDate BETWEEN coalesce(PREPARA.[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce(PREPARA.[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')

                UNION ALL

                SELECT DISTINCT
                    ERR.[EFFECTIVE_START_DATE] AS STARTTIME
                FROM
                    [ERROR_CATEGORY] AS ERR
                    INNER JOIN [RULE] AS R1 ON ERR.[CHECK_RULE_ID] = R1.ID
                WHERE
                    @submissionApplicationDate BETWEEN coalesce(ERR.[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce(ERR.[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')

                UNION ALL

                SELECT DISTINCT
                    ONOFF.[EFFECTIVE_START_DATE] AS STARTTIME
                FROM
                    [ONOFF]

                UNION ALL

                SELECT DISTINCT
                    COM.[EFFECTIVE_START_DATE] AS STARTTIME
                FROM
                    [COMMON_PARAMETER] AS COM
                    INNER JOIN [PARADETAIL] ON COM.[COMMON_PARAMETER_ID] = PARADETAIL.[COMMON_PARAMETER_ID]
                WHERE
                    @submissionApplicationDate BETWEEN coalesce(COM.[EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce(COM.[EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                ";

            DbCommand cmd = this.CreateDbCommand(cmdTxt);
            List<ColumnParameter> columnParmeters = new List<ColumnParameter>
            {
                new ColumnParameter("submissionApplicationDate", DbType.String, submissionApplicationDate.ToString("yyyy-MM-dd HH:mm:ss.fff"))
            };
            // Every branch returns one column named STARTTIME, and that is all the loop below
            // reads.
            DataTable dt = this.Select(cmd, columnParmeters);

            List<DateTime> resultDateList = new List<DateTime>();

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // GetColumnDateTimeEx gives a nullable value. A row with a null start date,
                    // meaning an open range, is skipped.
                    var starDate = dt.Rows[i].GetColumnDateTimeEx("STARTTIME");

                    if (starDate.HasValue)
                    {
                        resultDateList.Add(starDate.Value);
                    }
                }
            }

            if (resultDateList.Count > 0)
            {
                // Every branch keeps only rows whose range covers the submission date, so each
                // non-null start is no later than it, and the smallest absolute gap picks the
                // latest start. With starts 30 days and 3 days before submission, the 3-day one is
                // returned. OrderBy is stable, so on a tie the first in query order wins, and the
                // list is non-empty here.
                return resultDateList.OrderBy(x => Math.Abs((submissionApplicationDate - x).TotalSeconds)).FirstOrDefault();
            }
            else
            {
                // Null is returned when no rows match or every start date is null.
                return null;
            }
        }

        #endregion
    }
}
