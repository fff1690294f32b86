/*
 * Maps rows of the CHECK_RULE_PARAMETER_DETAIL table to and from MCheckRuleParameterDetail
 * objects, following the same pattern as CheckRuleParameterDAO. The constructor sets a fixed table
 * name and column definitions. Each call then builds a new _conditionList of column/value pairs
 * and runs the matching NormalDAOBase operation. Rows are identified by CHECK_RULE_ID plus
 * CHECK_RULE_PARAMETER_SEQUENCE, with no history column. Writes carry the type, description, two
 * Boolean flags, display order, common parameter id, audit ids and ROW_VERSION. No method here
 * deletes by rule id alone.
 */
using System;
using System.Data;
using System.Transactions;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
	/// <summary>
	/// チェック仕様パラメーター詳細情報DAO
	/// </summary>
	public class CheckRuleParameterDetailDAO : NormalDAOBase<MCheckRuleParameterDetail>
	{

		#region 変数定義
		/// <summary>
		/// Column definitions shared by every instance. Only CHECK_RULE_ID and
		/// CHECK_RULE_PARAMETER_SEQUENCE are flagged true, and they are the two columns that Select
		/// and Delete use as conditions. OPERATABLE_FLAG and CHECK_FLAG are the only Boolean
		/// columns. CREATE_DATE and UPDATE_DATE are defined here, but no method supplies a value
		/// for them.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[] {
			new DBDefine("CREATE_DATE", DbType.DateTime2,false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2,false),
			new DBDefine("CHECK_RULE_ID", DbType.Decimal,true),
			new DBDefine("CHECK_RULE_PARAMETER_SEQUENCE", DbType.Decimal,true),
			new DBDefine("PARAMETER_TYPE", DbType.Decimal,false),
			new DBDefine("PARAMETER_DESCRIPTION", DbType.String,false),
			new DBDefine("OPERATABLE_FLAG", DbType.Boolean,false),
			new DBDefine("CHECK_FLAG", DbType.Boolean,false),
			new DBDefine("DISPLAY_SEQUENCE", DbType.Decimal,false),
			new DBDefine("COMMON_PARAMETER_ID", DbType.String,false),
			new DBDefine("CREATE_USER_ID", DbType.String,false),
			new DBDefine("CREATE_FUNCTION_ID", DbType.String,false),
			new DBDefine("UPDATE_USER_ID", DbType.String,false),
			new DBDefine("UPDATE_FUNCTION_ID", DbType.String,false),
			new DBDefine("ROW_VERSION", DbType.Binary,false),
		});
		#endregion

		private const string TABLE = "CHECK_RULE_PARAMETER_DETAIL";

		/// <summary>
		/// These public name constants give the condition lists and callers one spelling per
		/// column. There is none for CREATE_DATE or UPDATE_DATE.
		/// </summary>
		public const string CHECK_RULE_ID = "CHECK_RULE_ID";
		public const string CHECK_RULE_PARAMETER_SEQUENCE = "CHECK_RULE_PARAMETER_SEQUENCE";
		public const string PARAMETER_TYPE = "PARAMETER_TYPE";
		public const string PARAMETER_DESCRIPTION = "PARAMETER_DESCRIPTION";
		public const string OPERATABLE_FLAG = "OPERATABLE_FLAG";
		public const string CHECK_FLAG = "CHECK_FLAG";
		public const string DISPLAY_SEQUENCE = "DISPLAY_SEQUENCE";
		public const string COMMON_PARAMETER_ID = "COMMON_PARAMETER_ID";
		public const string CREATE_USER_ID = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION = "ROW_VERSION";

		public CheckRuleParameterDetailDAO(DBAccess dbAccess)
			: base(dbAccess)
		{
			// Assigned once per instance from the static definitions, and no method here changes
			// them afterwards.
			TableName = TABLE;
			DefineList = DefineParamList;
		}

		/// <summary>
		/// for CheckRuleParameterDetailDAO
		/// </summary>
		public MCheckRuleParameterDetail Select(decimal? checkRuleId, decimal? checkRuleParameterSequence)
		{
			// Replaces any list left over from an earlier call. The two nullable arguments are the
			// whole condition, and a null argument is still added as that column's value.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, checkRuleId),
				new DBCondition(CHECK_RULE_PARAMETER_SEQUENCE, checkRuleParameterSequence),
			};
			DataTable dt = selectBase();
			MCheckRuleParameterDetail ret = null;
			// Only the first row is converted. An empty result returns null, and a second or later
			// row is never read.
			if (dt.Rows.Count > 0) {
				ret = ConvDataRow<MCheckRuleParameterDetail>(dt.Rows[0]);
			}
			return ret;
		}

		/// <summary>
		/// for CheckRuleParameterDetailDAO
		/// </summary>
		/// <param name="row">更新する行</param>
		public int Update(MCheckRuleParameterDetail row)
		{
			// Lists all thirteen named columns in a fixed order: the two key columns, then the
			// data columns, then the audit ids and ROW_VERSION. UpdateBase receives key values and
			// new data in this one list.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
				new DBCondition(CHECK_RULE_PARAMETER_SEQUENCE, row.CheckRuleParameterSequence),
				new DBCondition(PARAMETER_TYPE, row.ParameterType),
				new DBCondition(PARAMETER_DESCRIPTION, row.ParameterDescription),
				new DBCondition(OPERATABLE_FLAG, row.OperatableFlag),
				new DBCondition(CHECK_FLAG, row.CheckFlag),
				new DBCondition(DISPLAY_SEQUENCE, row.DisplaySequence),
				new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion),
			};
			return UpdateBase();
		}

		/// <summary>
		/// for CheckRuleParameterDetailDAO
		/// </summary>
		/// <param name="row">追加する行</param>
		public int Insert(MCheckRuleParameterDetail row)
		{
			// Uses the same thirteen columns in the same order as Update and InsertOrUpdate. A
			// change to the table's columns must be made in all three lists.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
				new DBCondition(CHECK_RULE_PARAMETER_SEQUENCE, row.CheckRuleParameterSequence),
				new DBCondition(PARAMETER_TYPE, row.ParameterType),
				new DBCondition(PARAMETER_DESCRIPTION, row.ParameterDescription),
				new DBCondition(OPERATABLE_FLAG, row.OperatableFlag),
				new DBCondition(CHECK_FLAG, row.CheckFlag),
				new DBCondition(DISPLAY_SEQUENCE, row.DisplaySequence),
				new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion),
			};
			return InsertBase();
		}

		/// <summary>
		/// for CheckRuleParameterDetailDAO
		/// </summary>
		/// <param name="row">削除する行のキー情報</param>
		public int Delete(MCheckRuleParameterDetail row)
		{
			// Only the two flagged key columns are read from row. Its description, flags and audit
			// fields are ignored.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
				new DBCondition(CHECK_RULE_PARAMETER_SEQUENCE, row.CheckRuleParameterSequence),
			};
			return DeleteBase();
		}

		/// <summary>
		/// for CheckRuleParameterDetailDAO
		/// </summary>
		/// <param name="row">追加、もしくは更新する行</param>
		public int InsertOrUpdate(MCheckRuleParameterDetail row)
		{
			// Sends the same thirteen-column list as Update and Insert. Whether the row is added
			// or changed is left to InsertOrUpdateBase, and this method returns that call's result
			// unchanged.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
				new DBCondition(CHECK_RULE_PARAMETER_SEQUENCE, row.CheckRuleParameterSequence),
				new DBCondition(PARAMETER_TYPE, row.ParameterType),
				new DBCondition(PARAMETER_DESCRIPTION, row.ParameterDescription),
				new DBCondition(OPERATABLE_FLAG, row.OperatableFlag),
				new DBCondition(CHECK_FLAG, row.CheckFlag),
				new DBCondition(DISPLAY_SEQUENCE, row.DisplaySequence),
				new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion),
			};
			return InsertOrUpdateBase();
		}
	}
}
