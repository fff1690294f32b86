/*
 * Reads and writes rows of the CHECK_RULE table as MCheckRule objects through the
 * NormalDAOBase<MCheckRule> base class. The constructor gives the base the table name and the
 * static column definitions. Each public method then builds a DBConditionList from its arguments,
 * stores it in the inherited _conditionList field and calls one base operation: selectBase,
 * UpdateBase, InsertBase, DeleteBase or InsertOrUpdateBase. The conditions reach the base through
 * that shared field rather than as arguments, so each method must assign the list before its base
 * call. Select and Delete filter on CHECK_RULE_ID alone, while Update, Insert and InsertOrUpdate
 * pass the same full set of 28 columns.
 */
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;
using System.Linq.Expressions;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO
{
    public class CheckRuleDAO : NormalDAOBase<MCheckRule>
    {
        /// <summary>
        /// TABLE is private and reaches the base only through TableName in the constructor. The
        /// column-name constants below are public and can be used outside the class.
        /// </summary>
        private const string TABLE = "CHECK_RULE";
        /// <summary>
        /// CHECK_RULE_ID is the only column that Select and Delete filter on. It is also the only
        /// entry in DefineParamList whose third argument is true.
        /// </summary>
        public const string CHECK_RULE_ID = "CHECK_RULE_ID";
        public const string CHECK_FUNCTION_ID = "CHECK_FUNCTION_ID";
        public const string CHECK_RULE_NOTIFICATION_ID = "CHECK_RULE_NOTIFICATION_ID";
        public const string EXECUTION_ORDER = "EXECUTION_ORDER";
        public const string VERIFICATION_TARGET = "VERIFICATION_TARGET";
        public const string TARGET_ELEMENT = "TARGET_ELEMENT";
        public const string CHECK_OVERVIEW = "CHECK_OVERVIEW";
        public const string CHECK_DETAIL = "CHECK_DETAIL";
        public const string PRECONDITION = "PRECONDITION";
        public const string REMARKS = "REMARKS";
        public const string PARAMETER_COUNT_DETAIL = "PARAMETER_COUNT_DETAIL";
        public const string PARAMETER_COUNT_PRE = "PARAMETER_COUNT_PRE";
        public const string APPLYING_FLAG_ON_INITIAL = "APPLYING_FLAG_ON_INITIAL";
        public const string APPLYING_FLAG_ON_REVISION = "APPLYING_FLAG_ON_REVISION";
        public const string APPLYING_FLAG_FOR_ECTD_A = "APPLYING_FLAG_FOR_ECTD_A";
        public const string APPLYING_FLAG_FOR_ECTD_B = "APPLYING_FLAG_FOR_ECTD_B";
        public const string APPLYING_FLAG_FOR_ECTD_C = "APPLYING_FLAG_FOR_ECTD_C";
        public const string APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE = "APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE";
        public const string APPLYING_FLAG_FOR_ANSWER_LIFECYCLE = "APPLYING_FLAG_FOR_ANSWER_LIFECYCLE";
        public const string APPLYING_CATEGORY = "APPLYING_CATEGORY";
        public const string ERROR_CATEGORY_CHANGE_DISABLED_FLAG = "ERROR_CATEGORY_CHANGE_DISABLED_FLAG";
        public const string RECEIPT_DISABLED_FLAG = "RECEIPT_DISABLED_FLAG";
        public const string TOOL_DISABLED_FLAG = "TOOL_DISABLED_FLAG";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>
        /// ROW_VERSION is defined as DbType.Binary. Update, Insert and InsertOrUpdate pass
        /// row.RowVersion along with the other columns, and no method here computes or changes it.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// The table name and column definitions are set once per instance, and no method in this
        /// class changes them afterwards.
        /// </summary>
        public CheckRuleDAO(DBAccess dbAccess) : base(dbAccess)
        {
            this.TableName = TABLE;
            // DefineParamList is static, so every instance shares one list. Static field
            // initializers run before the first instance is constructed, so the list is already
            // built when the constructor assigns it, even though it is declared further down.
            this.DefineList = DefineParamList;
        }

        /// <summary>
        /// Looks up one check rule by its id. A null checkRuleId is passed into the condition
        /// unchanged, and how a null value is matched is left to selectBase.
        /// </summary>
        public MCheckRule Select(decimal? checkRuleId)
        {
            var conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, checkRuleId));
            // selectBase gets its conditions from the inherited _conditionList field, so this
            // assignment has to come before the call. With the two lines swapped, the query would
            // run with whatever list the field held from the previous call.
            _conditionList = conditionList;
            DataTable dt = selectBase();

            MCheckRule row = null;
            // When no row matches, the table has zero rows and the method returns null rather than
            // throwing, so callers must check for null. When several rows come back, only the
            // first is converted and the rest are dropped.
            if (dt.Rows.Count > 0)
            {
                row = this.ConvDataRow<MCheckRule>(dt.Rows[0]);
            }
            return row;
        }

        /// <summary>
        /// UpdateBase
        /// </summary>
        public int Update(MCheckRule row)
        {
            // Sends every column of row, the key included, to UpdateBase as a 28-entry condition
            // list. Insert and InsertOrUpdate build the same list in the same order, so the three
            // methods differ only in their base call. A column added to the table needs the same
            // new entry in all three lists and in DefineParamList.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            conditionList.Add(new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId));
            conditionList.Add(new DBCondition(CHECK_RULE_NOTIFICATION_ID, row.CheckRuleNotificationId));
            conditionList.Add(new DBCondition(EXECUTION_ORDER, row.ExecutionOrder));
            conditionList.Add(new DBCondition(VERIFICATION_TARGET, row.VerificationTarget));
            conditionList.Add(new DBCondition(TARGET_ELEMENT, row.TargetElement));
            conditionList.Add(new DBCondition(CHECK_OVERVIEW, row.CheckOverview));
            conditionList.Add(new DBCondition(CHECK_DETAIL, row.CheckDetail));
            conditionList.Add(new DBCondition(PRECONDITION, row.Precondition));
            conditionList.Add(new DBCondition(REMARKS, row.Remarks));
            conditionList.Add(new DBCondition(PARAMETER_COUNT_DETAIL, row.ParameterCountDetail));
            conditionList.Add(new DBCondition(PARAMETER_COUNT_PRE, row.ParameterCountPre));
            conditionList.Add(new DBCondition(APPLYING_FLAG_ON_INITIAL, row.ApplyingFlagOnInitial));
            conditionList.Add(new DBCondition(APPLYING_FLAG_ON_REVISION, row.ApplyingFlagOnRevision));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_A, row.ApplyingFlagForEctdA));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_B, row.ApplyingFlagForEctdB));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_C, row.ApplyingFlagForEctdC));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE, row.ApplyingFlagForApplicationLifecycle));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ANSWER_LIFECYCLE, row.ApplyingFlagForAnswerLifecycle));
            conditionList.Add(new DBCondition(APPLYING_CATEGORY, row.ApplyingCategory));
            conditionList.Add(new DBCondition(ERROR_CATEGORY_CHANGE_DISABLED_FLAG, row.ErrorCategoryChangeDisabledFlag));
            conditionList.Add(new DBCondition(RECEIPT_DISABLED_FLAG, row.ReceiptDisabledFlag));
            conditionList.Add(new DBCondition(TOOL_DISABLED_FLAG, row.ToolDisabledFlag));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // RowVersion is passed like any other column. UpdateBase alone decides which of these
            // entries identify the existing row and which are written.
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;
            return this.UpdateBase();
        }

        /// <summary>
        /// InsertBase
        /// </summary>
        public int Insert(MCheckRule row)
        {
            // Builds the same full column list as Update and hands it to InsertBase. CREATE_DATE
            // and UPDATE_DATE are present in DefineParamList, but neither this method nor any
            // other in the class supplies a value for them from row.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            conditionList.Add(new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId));
            conditionList.Add(new DBCondition(CHECK_RULE_NOTIFICATION_ID, row.CheckRuleNotificationId));
            conditionList.Add(new DBCondition(EXECUTION_ORDER, row.ExecutionOrder));
            conditionList.Add(new DBCondition(VERIFICATION_TARGET, row.VerificationTarget));
            conditionList.Add(new DBCondition(TARGET_ELEMENT, row.TargetElement));
            conditionList.Add(new DBCondition(CHECK_OVERVIEW, row.CheckOverview));
            conditionList.Add(new DBCondition(CHECK_DETAIL, row.CheckDetail));
            conditionList.Add(new DBCondition(PRECONDITION, row.Precondition));
            conditionList.Add(new DBCondition(REMARKS, row.Remarks));
            conditionList.Add(new DBCondition(PARAMETER_COUNT_DETAIL, row.ParameterCountDetail));
            conditionList.Add(new DBCondition(PARAMETER_COUNT_PRE, row.ParameterCountPre));
            conditionList.Add(new DBCondition(APPLYING_FLAG_ON_INITIAL, row.ApplyingFlagOnInitial));
            conditionList.Add(new DBCondition(APPLYING_FLAG_ON_REVISION, row.ApplyingFlagOnRevision));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_A, row.ApplyingFlagForEctdA));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_B, row.ApplyingFlagForEctdB));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_C, row.ApplyingFlagForEctdC));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE, row.ApplyingFlagForApplicationLifecycle));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ANSWER_LIFECYCLE, row.ApplyingFlagForAnswerLifecycle));
            conditionList.Add(new DBCondition(APPLYING_CATEGORY, row.ApplyingCategory));
            conditionList.Add(new DBCondition(ERROR_CATEGORY_CHANGE_DISABLED_FLAG, row.ErrorCategoryChangeDisabledFlag));
            conditionList.Add(new DBCondition(RECEIPT_DISABLED_FLAG, row.ReceiptDisabledFlag));
            conditionList.Add(new DBCondition(TOOL_DISABLED_FLAG, row.ToolDisabledFlag));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;
            return this.InsertBase();
        }

        /// <summary>
        /// DeleteBase
        /// </summary>
        public int Delete(MCheckRule row)
        {
            // Only CheckRuleId is read from row, so the object's other properties can hold any
            // values. A row whose CheckRuleId is null passes null as the only condition.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            _conditionList = conditionList;
            // Returns the int result of DeleteBase unchanged.
            return this.DeleteBase();

        }

        /// <summary>
        /// InsertBaseOrUpdateBase
        /// </summary>
        public int InsertOrUpdate(MCheckRule row)
        {
            // Passes the same full column list as Update and Insert to InsertOrUpdateBase. The
            // choice between inserting and updating is made in the base class, not here.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            conditionList.Add(new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId));
            conditionList.Add(new DBCondition(CHECK_RULE_NOTIFICATION_ID, row.CheckRuleNotificationId));
            conditionList.Add(new DBCondition(EXECUTION_ORDER, row.ExecutionOrder));
            conditionList.Add(new DBCondition(VERIFICATION_TARGET, row.VerificationTarget));
            conditionList.Add(new DBCondition(TARGET_ELEMENT, row.TargetElement));
            conditionList.Add(new DBCondition(CHECK_OVERVIEW, row.CheckOverview));
            conditionList.Add(new DBCondition(CHECK_DETAIL, row.CheckDetail));
            conditionList.Add(new DBCondition(PRECONDITION, row.Precondition));
            conditionList.Add(new DBCondition(REMARKS, row.Remarks));
            conditionList.Add(new DBCondition(PARAMETER_COUNT_DETAIL, row.ParameterCountDetail));
            conditionList.Add(new DBCondition(PARAMETER_COUNT_PRE, row.ParameterCountPre));
            conditionList.Add(new DBCondition(APPLYING_FLAG_ON_INITIAL, row.ApplyingFlagOnInitial));
            conditionList.Add(new DBCondition(APPLYING_FLAG_ON_REVISION, row.ApplyingFlagOnRevision));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_A, row.ApplyingFlagForEctdA));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_B, row.ApplyingFlagForEctdB));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ECTD_C, row.ApplyingFlagForEctdC));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE, row.ApplyingFlagForApplicationLifecycle));
            conditionList.Add(new DBCondition(APPLYING_FLAG_FOR_ANSWER_LIFECYCLE, row.ApplyingFlagForAnswerLifecycle));
            conditionList.Add(new DBCondition(APPLYING_CATEGORY, row.ApplyingCategory));
            conditionList.Add(new DBCondition(ERROR_CATEGORY_CHANGE_DISABLED_FLAG, row.ErrorCategoryChangeDisabledFlag));
            conditionList.Add(new DBCondition(RECEIPT_DISABLED_FLAG, row.ReceiptDisabledFlag));
            conditionList.Add(new DBCondition(TOOL_DISABLED_FLAG, row.ToolDisabledFlag));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;
            return this.InsertOrUpdateBase();
        }

        /// <summary>
        /// Column definitions for 30 columns: the 28 named by the constants, plus CREATE_DATE and
        /// UPDATE_DATE, each with its DbType. The third argument is true only for CHECK_RULE_ID.
        /// The ten Boolean flag columns also carry a fourth argument of true, which no other column
        /// has.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
           new DBDefine("CREATE_DATE", DbType.DateTime2, false),
           new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
           new DBDefine("CHECK_RULE_ID", DbType.Decimal, true),
           new DBDefine("CHECK_FUNCTION_ID", DbType.String, false),
           new DBDefine("CHECK_RULE_NOTIFICATION_ID", DbType.String, false),
           new DBDefine("EXECUTION_ORDER", DbType.Decimal, false),
           new DBDefine("VERIFICATION_TARGET", DbType.String, false),
           new DBDefine("TARGET_ELEMENT", DbType.String, false),
           new DBDefine("CHECK_OVERVIEW", DbType.String, false),
           new DBDefine("CHECK_DETAIL", DbType.String, false),
           new DBDefine("PRECONDITION", DbType.String, false),
           new DBDefine("REMARKS", DbType.String, false),
           new DBDefine("PARAMETER_COUNT_DETAIL", DbType.Decimal, false),
           new DBDefine("PARAMETER_COUNT_PRE", DbType.Decimal, false),
           new DBDefine("APPLYING_FLAG_ON_INITIAL", DbType.Boolean, false, true),
           new DBDefine("APPLYING_FLAG_ON_REVISION", DbType.Boolean, false, true),
           new DBDefine("APPLYING_FLAG_FOR_ECTD_A", DbType.Boolean, false, true),
           new DBDefine("APPLYING_FLAG_FOR_ECTD_B", DbType.Boolean, false, true),
           new DBDefine("APPLYING_FLAG_FOR_ECTD_C", DbType.Boolean, false, true),
           new DBDefine("APPLYING_FLAG_FOR_APPLICATION_LIFECYCLE", DbType.Boolean, false, true),
           new DBDefine("APPLYING_FLAG_FOR_ANSWER_LIFECYCLE", DbType.Boolean, false, true),
           new DBDefine("APPLYING_CATEGORY", DbType.Decimal, false),
           new DBDefine("ERROR_CATEGORY_CHANGE_DISABLED_FLAG", DbType.Boolean, false, true),
           new DBDefine("RECEIPT_DISABLED_FLAG", DbType.Boolean, false, true),
           new DBDefine("TOOL_DISABLED_FLAG", DbType.Boolean, false, true),
           new DBDefine("CREATE_USER_ID", DbType.String, false),
           new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
           new DBDefine("UPDATE_USER_ID", DbType.String, false),
           new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
           new DBDefine("ROW_VERSION", DbType.Binary, false)
        );
    }
}
