/*
 * Reads and writes rows of the ERROR_CATEGORY table, keyed on CHECK_RULE_ID together with
 * CHECK_RULE_SEQUENCE, through operations inherited from NormalDAOBase. The constructor gives the
 * base class the table name and the column definitions. Each method fills a new DBConditionList,
 * assigns it to the inherited _conditionList field, and calls a base method whose result it
 * returns. Besides the usual select, insert, update, upsert and delete, DeleteId sends only the
 * first key part, so one call can target every sequence under a rule ID.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// <para>エラーカテゴリDAO</para>
    /// </summary>
    public class ErrorCategoryDAO : NormalDAOBase<MErrorCategory>
    {
        /// <summary>
        /// Table name that the constructor gives the base class.
        /// </summary>
        private const string TABLE                            = "ERROR_CATEGORY";
        /// <summary>
        /// Column definitions shared by all instances. CHECK_RULE_ID and CHECK_RULE_SEQUENCE are
        /// the entries with true as the third argument, and they are the columns that Select and
        /// Delete filter on. CREATE_DATE and UPDATE_DATE are defined here but never put in a
        /// condition list below.
        /// </summary>
        private static readonly DBDefineList DefineParamList  = new DBDefineList(
                new DBDefine("CREATE_DATE",                   DbType.DateTime2,  false),
                new DBDefine("UPDATE_DATE",                   DbType.DateTime2,  false),
                new DBDefine("CHECK_RULE_ID",                 DbType.Decimal,    true),
                new DBDefine("CHECK_RULE_SEQUENCE",           DbType.Decimal,    true),
                new DBDefine("NEW_DRUG_ERROR_CATEGORY",       DbType.Decimal,    false),
                new DBDefine("GENERIC_DRUG_ERROR_CATEGORY",   DbType.Decimal,    false),
                new DBDefine("OTHER_ERROR_CATEGORY",          DbType.Decimal,    false),
                new DBDefine("EFFECTIVE_START_DATE",          DbType.DateTime2,  false),
                new DBDefine("EFFECTIVE_END_DATE",            DbType.DateTime2,  false),
                new DBDefine("CREATE_USER_ID",                DbType.String,     false),
                new DBDefine("CREATE_FUNCTION_ID",            DbType.String,     false),
                new DBDefine("UPDATE_USER_ID",                DbType.String,     false),
                new DBDefine("UPDATE_FUNCTION_ID",            DbType.String,     false),
                new DBDefine("ROW_VERSION",                   DbType.Binary,     false)
         );

        // 列名
        public const string CHECK_RULE_ID = "CHECK_RULE_ID";
        /// <summary>
        /// Column-name constants for callers; each value is spelled exactly like its name.
        /// </summary>
        public const string CHECK_RULE_SEQUENCE = "CHECK_RULE_SEQUENCE";
        public const string NEW_DRUG_ERROR_CATEGORY = "NEW_DRUG_ERROR_CATEGORY";
        public const string GENERIC_DRUG_ERROR_CATEGORY = "GENERIC_DRUG_ERROR_CATEGORY";
        public const string OTHER_ERROR_CATEGORY = "OTHER_ERROR_CATEGORY";
        public const string EFFECTIVE_START_DATE = "EFFECTIVE_START_DATE";
        public const string EFFECTIVE_END_DATE = "EFFECTIVE_END_DATE";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";


        /// <summary>
        /// エラーカテゴリDAO constructor
        /// </summary>
        /// <param name="dbAccess">DBAccess</param>
        public ErrorCategoryDAO(DBAccess dbAccess) : base(dbAccess) {
            // Sets the inherited table and column state that every base operation reads, before
            // any method runs.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// SELECT 文
        /// </summary>
        /// <param name="checkRuleId">チェック条件ID</param>
        /// <param name="checkRuleSequence">チェック条件枝番</param>
        /// <returns>DB接続情報格納リスト</returns>
        public MErrorCategory Select(decimal? checkRuleId, decimal? checkRuleSequence) {
            // A new list on each call keeps an earlier operation's conditions on this instance out
            // of this query.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(CHECK_RULE_ID, checkRuleId)); // チェック条件ID
            lstCond.Add(new DBCondition(CHECK_RULE_SEQUENCE, checkRuleSequence)); // チェック条件枝番
            // selectBase reads its filter from this field, so the assignment must come first.
            _conditionList = lstCond;

            DataTable dtRtn = selectBase();
            MErrorCategory merrorcategoryRtn = null;

            // No match gives null. Several matches give only the first row, converted to an
            // MErrorCategory.
            if (dtRtn.Rows.Count > 0)
                merrorcategoryRtn = ConvDataRow<MErrorCategory>(dtRtn.Rows[0]);

            return merrorcategoryRtn;
        }

        /// <summary>
        /// UPDATE文
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int Update(MErrorCategory row) {
            // Update sends all twelve column values of row, including both key parts and the three
            // category values; CREATE_DATE and UPDATE_DATE are left out.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            lstCond.Add(new DBCondition(CHECK_RULE_SEQUENCE, row.CheckRuleSequence));
            lstCond.Add(new DBCondition(NEW_DRUG_ERROR_CATEGORY, row.NewDrugErrorCategory));
            lstCond.Add(new DBCondition(GENERIC_DRUG_ERROR_CATEGORY, row.GenericDrugErrorCategory));
            lstCond.Add(new DBCondition(OTHER_ERROR_CATEGORY, row.OtherErrorCategory));
            lstCond.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            lstCond.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            lstCond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            lstCond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            lstCond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            lstCond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // The literal "ROW_VERSION" is equal to the ROW_VERSION constant and names the same
            // Binary column.
            lstCond.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            // Where Parameters
            _conditionList = lstCond;

            // UpdateBase's result is returned as is.
            int rtn = UpdateBase();

            return rtn;
        }

        /// <summary>
        /// INSERT文
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int Insert(MErrorCategory row) {
            // Insert builds the same twelve entries in the same order as Update and
            // InsertOrUpdate; a column added to DefineParamList is sent only if it is added to all
            // three lists.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            lstCond.Add(new DBCondition(CHECK_RULE_SEQUENCE, row.CheckRuleSequence));
            lstCond.Add(new DBCondition(NEW_DRUG_ERROR_CATEGORY, row.NewDrugErrorCategory));
            lstCond.Add(new DBCondition(GENERIC_DRUG_ERROR_CATEGORY, row.GenericDrugErrorCategory));
            lstCond.Add(new DBCondition(OTHER_ERROR_CATEGORY, row.OtherErrorCategory));
            lstCond.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            lstCond.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            lstCond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            lstCond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            lstCond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            lstCond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            lstCond.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            // Where Parameters
            _conditionList = lstCond;

            int rtn = InsertBase();

            return rtn;
        }

        /// <summary>
        /// DELETE文
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int Delete(MErrorCategory row) {
            // Both key parts are sent, so this targets one rule ID and sequence pair. For example,
            // CheckRuleId 5 with CheckRuleSequence 2 sends just those two values.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            lstCond.Add(new DBCondition(CHECK_RULE_SEQUENCE, row.CheckRuleSequence));

            // Where Parameters
            _conditionList = lstCond;

            int rtn = DeleteBase();

            return rtn;
        }

        /// <summary>
        /// DELETE文 IDで一括削除
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int DeleteId(MErrorCategory row) {
            // Unlike Delete, only CHECK_RULE_ID goes in the list, so CHECK_RULE_SEQUENCE does not
            // narrow the delete. A row with CheckRuleId 5 sends only the value 5, and its
            // CheckRuleSequence is ignored.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));

            // Where Parameters
            _conditionList = lstCond;

            // Uses the same DeleteBase as Delete; the two methods differ only in the conditions
            // they assign.
            int rtn = DeleteBase();

            return rtn;
        }

        /// <summary>
        /// INSERT or UPDATE文 (INSERTを実行、データが既に存在する場合はUPDATEを実行)
        /// </summary>
        /// <param name="row">DB格納情報リスト</param>
        public int InsertOrUpdate(MErrorCategory row) {
            // Same twelve values as Insert; InsertOrUpdateBase decides between insert and update.
            var lstCond = new DBConditionList();
            lstCond.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            lstCond.Add(new DBCondition(CHECK_RULE_SEQUENCE, row.CheckRuleSequence));
            lstCond.Add(new DBCondition(NEW_DRUG_ERROR_CATEGORY, row.NewDrugErrorCategory));
            lstCond.Add(new DBCondition(GENERIC_DRUG_ERROR_CATEGORY, row.GenericDrugErrorCategory));
            lstCond.Add(new DBCondition(OTHER_ERROR_CATEGORY, row.OtherErrorCategory));
            lstCond.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            lstCond.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            lstCond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            lstCond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            lstCond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            lstCond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            lstCond.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            // Where Parameters
            _conditionList = lstCond;

            int rtn = InsertOrUpdateBase();

            return rtn;
        }
    }
}
