/*
 * Reads and writes rows of the CHECK_RULE_ON_OFF table as MCheckRuleOnOff objects through
 * NormalDAOBase<MCheckRuleOnOff>. Each method fills a DBConditionList, stores it in the inherited
 * _conditionList field and then calls one base operation, so the assignment must come before the
 * call. Rows are identified by the pair CHECK_RULE_ID and CHECK_RULE_SEQUENCE, which both Select
 * and Delete filter on, while DeleteId filters on CHECK_RULE_ID alone. Update, Insert and
 * InsertOrUpdate each send all 12 constant columns.
 */
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;
using System.Linq.Expressions;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO
{
    public class CheckRuleOnOffDAO : NormalDAOBase<MCheckRuleOnOff>
    {
        private const string TABLE = "CHECK_RULE_ON_OFF";
        public const string CHECK_RULE_ID = "CHECK_RULE_ID";
        /// <summary>
        /// CHECK_RULE_SEQUENCE and CHECK_RULE_ID form the pair that Select and Delete filter on.
        /// They are the only two entries whose third DBDefine argument is true.
        /// </summary>
        public const string CHECK_RULE_SEQUENCE = "CHECK_RULE_SEQUENCE";
        public const string NEW_DRUG_ON_OFF_FLAG = "NEW_DRUG_ON_OFF_FLAG";
        public const string GENERIC_DRUG_ON_OFF_FLAG = "GENERIC_DRUG_ON_OFF_FLAG";
        public const string OTHER_ON_OFF_FLAG = "OTHER_ON_OFF_FLAG";
        /// <summary>
        /// The effective start and end dates are defined as DbType.DateTime2 and are passed exactly
        /// as the row holds them.
        /// </summary>
        public const string EFFECTIVE_START_DATE = "EFFECTIVE_START_DATE";
        public const string EFFECTIVE_END_DATE = "EFFECTIVE_END_DATE";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// Sets the table name and the shared static definition list, which no method in the class
        /// changes afterwards.
        /// </summary>
        public CheckRuleOnOffDAO(DBAccess dbAccess) : base(dbAccess)
        {
            this.TableName = TABLE;
            this.DefineList = DefineParamList;
        }

        /// <summary>
        /// Both key parts go into the conditions to narrow the lookup to one rule sequence. If
        /// either argument is null, it is passed through unchanged, and selectBase decides how that
        /// matches.
        /// </summary>
        public MCheckRuleOnOff Select(decimal? checkRuleId, decimal? checkRuleSequence)
        {
            var conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, checkRuleId));
            conditionList.Add(new DBCondition(CHECK_RULE_SEQUENCE, checkRuleSequence));
            _conditionList = conditionList;
            DataTable dt = selectBase();

            MCheckRuleOnOff row = null;
            // Returns null when no row matches. When several rows match, only the first is
            // converted.
            if (dt.Rows.Count > 0)
            {
                row = this.ConvDataRow<MCheckRuleOnOff>(dt.Rows[0]);
            }
            return row;
        }

        /// <summary>
        /// UpdateBase
        /// </summary>
        public int Update(MCheckRuleOnOff row)
        {
            // Sends all 12 columns, both key parts included, to UpdateBase. The list matches
            // Insert and InsertOrUpdate entry for entry, so a new column must be added to all
            // three lists and to DefineParamList.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            conditionList.Add(new DBCondition(CHECK_RULE_SEQUENCE, row.CheckRuleSequence));
            conditionList.Add(new DBCondition(NEW_DRUG_ON_OFF_FLAG, row.NewDrugOnOffFlag));
            conditionList.Add(new DBCondition(GENERIC_DRUG_ON_OFF_FLAG, row.GenericDrugOnOffFlag));
            conditionList.Add(new DBCondition(OTHER_ON_OFF_FLAG, row.OtherOnOffFlag));
            conditionList.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            conditionList.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;
            return this.UpdateBase();
        }

        /// <summary>
        /// InsertBase
        /// </summary>
        public int Insert(MCheckRuleOnOff row)
        {
            // Uses the same column list as Update and hands it to InsertBase. CREATE_DATE and
            // UPDATE_DATE in DefineParamList get no value from row here.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            conditionList.Add(new DBCondition(CHECK_RULE_SEQUENCE, row.CheckRuleSequence));
            conditionList.Add(new DBCondition(NEW_DRUG_ON_OFF_FLAG, row.NewDrugOnOffFlag));
            conditionList.Add(new DBCondition(GENERIC_DRUG_ON_OFF_FLAG, row.GenericDrugOnOffFlag));
            conditionList.Add(new DBCondition(OTHER_ON_OFF_FLAG, row.OtherOnOffFlag));
            conditionList.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            conditionList.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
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
        public int Delete(MCheckRuleOnOff row)
        {
            // Reads only the two key properties from row and ignores the rest of the object.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            conditionList.Add(new DBCondition(CHECK_RULE_SEQUENCE, row.CheckRuleSequence));
            _conditionList = conditionList;
            return this.DeleteBase();

        }

        /// <summary>
        /// DeleteBase
        /// </summary>
        public int DeleteId(MCheckRuleOnOff row)
        {
            // Unlike Delete, only CheckRuleId goes into the conditions, so the delete is not
            // narrowed by CheckRuleSequence and the row's sequence value is ignored. The int from
            // DeleteBase is returned unchanged.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            _conditionList = conditionList;
            return this.DeleteBase();

        }

        /// <summary>
        /// InsertBaseOrUpdateBase
        /// </summary>
        public int InsertOrUpdate(MCheckRuleOnOff row)
        {
            // Passes the full 12-column list to InsertOrUpdateBase, which makes the choice between
            // inserting and updating.
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            conditionList.Add(new DBCondition(CHECK_RULE_SEQUENCE, row.CheckRuleSequence));
            conditionList.Add(new DBCondition(NEW_DRUG_ON_OFF_FLAG, row.NewDrugOnOffFlag));
            conditionList.Add(new DBCondition(GENERIC_DRUG_ON_OFF_FLAG, row.GenericDrugOnOffFlag));
            conditionList.Add(new DBCondition(OTHER_ON_OFF_FLAG, row.OtherOnOffFlag));
            conditionList.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            conditionList.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditionList;
            return this.InsertOrUpdateBase();
        }

        /// <summary>
        /// Definitions for 14 columns: the 12 constants plus CREATE_DATE and UPDATE_DATE. The three
        /// Boolean on/off flags are given no fourth argument, unlike the Boolean flags in the
        /// CHECK_RULE definitions.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
           new DBDefine("CREATE_DATE", DbType.DateTime2, false),
           new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
           new DBDefine("CHECK_RULE_ID", DbType.Decimal, true),
           new DBDefine("CHECK_RULE_SEQUENCE", DbType.Decimal, true),
           new DBDefine("NEW_DRUG_ON_OFF_FLAG", DbType.Boolean, false),
           new DBDefine("GENERIC_DRUG_ON_OFF_FLAG", DbType.Boolean, false),
           new DBDefine("OTHER_ON_OFF_FLAG", DbType.Boolean, false),
           new DBDefine("EFFECTIVE_START_DATE", DbType.DateTime2, false),
           new DBDefine("EFFECTIVE_END_DATE", DbType.DateTime2, false),
           new DBDefine("CREATE_USER_ID", DbType.String, false),
           new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
           new DBDefine("UPDATE_USER_ID", DbType.String, false),
           new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
           new DBDefine("ROW_VERSION", DbType.Binary, false)
        );
    }
}
