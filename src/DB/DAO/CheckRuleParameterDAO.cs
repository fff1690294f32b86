/*
 * Maps rows of the CHECK_RULE_PARAMETER table to and from MCheckRuleParameter objects through the
 * NormalDAOBase helpers. The constructor fixes the table name and column definitions for the
 * instance. Each public method then replaces the inherited _conditionList with column-name/value
 * pairs taken from its arguments and calls the matching base operation. Select and Delete use
 * CHECK_RULE_ID, SEQUENCE and HISTORY_ID. Writes send every named column except CREATE_DATE and
 * UPDATE_DATE.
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
	/// チェック仕様パラメーターDAO
	/// </summary>
	public class CheckRuleParameterDAO : NormalDAOBase<MCheckRuleParameter>
	{

		#region 変数定義
		/// <summary>
		/// Column definitions shared by every instance. The three entries flagged true
		/// (CHECK_RULE_ID, SEQUENCE and HISTORY_ID) are exactly the columns that Select and Delete
		/// pass as conditions. CREATE_DATE and UPDATE_DATE appear here, but no method in this class
		/// supplies a value for them.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[] {
			new DBDefine("CREATE_DATE", DbType.DateTime2,false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2,false),
			new DBDefine("CHECK_RULE_ID", DbType.Decimal,true),
			new DBDefine("SEQUENCE", DbType.Decimal,true),
			new DBDefine("HISTORY_ID", DbType.Decimal,true),
			new DBDefine("PARAMETER", DbType.String,false),
			new DBDefine("EFFECTIVE_START_DATE", DbType.DateTime2,false),
			new DBDefine("EFFECTIVE_END_DATE", DbType.DateTime2,false),
			new DBDefine("CREATE_USER_ID", DbType.String,false),
			new DBDefine("CREATE_FUNCTION_ID", DbType.String,false),
			new DBDefine("UPDATE_USER_ID", DbType.String,false),
			new DBDefine("UPDATE_FUNCTION_ID", DbType.String,false),
			new DBDefine("ROW_VERSION", DbType.Binary,false),
		});
		#endregion

		private const string TABLE = "CHECK_RULE_PARAMETER";

		/// <summary>
		/// These public name constants give the condition lists and callers one shared spelling for
		/// each column. CREATE_DATE and UPDATE_DATE have no constant.
		/// </summary>
		public const string CHECK_RULE_ID = "CHECK_RULE_ID";
		public const string SEQUENCE = "SEQUENCE";
		public const string HISTORY_ID = "HISTORY_ID";
		public const string PARAMETER = "PARAMETER";
		public const string EFFECTIVE_START_DATE = "EFFECTIVE_START_DATE";
		public const string EFFECTIVE_END_DATE = "EFFECTIVE_END_DATE";
		public const string CREATE_USER_ID = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION = "ROW_VERSION";

		public CheckRuleParameterDAO(DBAccess dbAccess)
			: base(dbAccess)
		{
			// Assigned once per instance from the static definitions, and no method here changes
			// them afterwards.
			TableName = TABLE;
			DefineList = DefineParamList;
		}

		/// <summary>
		/// for CheckRuleParameterDAO
		/// </summary>
		public MCheckRuleParameter Select(decimal? checkRuleId, decimal? sequence, decimal? historyId)
		{
			// Each call builds a new list, so conditions from an earlier operation on the same
			// instance never carry over. The arguments are nullable, and a null is still added as
			// that column's value rather than being dropped.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, checkRuleId),
				new DBCondition(SEQUENCE, sequence),
				new DBCondition(HISTORY_ID, historyId),
			};
			DataTable dt = selectBase();
			MCheckRuleParameter ret = null;
			// Only the first row is converted. An empty result returns null, and any extra rows
			// are ignored; for example, a two-row result yields rows[0].
			if (dt.Rows.Count > 0) {
				ret = ConvDataRow<MCheckRuleParameter>(dt.Rows[0]);
			}
			return ret;
		}

		/// <summary>
		/// for CheckRuleParameterDAO
		/// </summary>
		/// <param name="row">更新する行</param>
		public int Update(MCheckRuleParameter row)
		{
			// Lists all eleven named columns, with the three key columns first and ROW_VERSION
			// last. UpdateBase gets no separate key list, so key values and new data travel
			// together in this one list.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
				new DBCondition(SEQUENCE, row.Sequence),
				new DBCondition(HISTORY_ID, row.HistoryId),
				new DBCondition(PARAMETER, row.Parameter),
				new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate),
				new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion),
			};
			return UpdateBase();
		}

		/// <summary>
		/// for CheckRuleParameterDAO
		/// </summary>
		/// <param name="row">追加する行</param>
		public int Insert(MCheckRuleParameter row)
		{
			// Uses the same eleven columns in the same order as Update and InsertOrUpdate. A
			// column change to this table has to be made in all three lists.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
				new DBCondition(SEQUENCE, row.Sequence),
				new DBCondition(HISTORY_ID, row.HistoryId),
				new DBCondition(PARAMETER, row.Parameter),
				new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate),
				new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion),
			};
			return InsertBase();
		}

		/// <summary>
		/// for CheckRuleParameterDAO
		/// </summary>
		/// <param name="row">削除する行のキー情報</param>
		public int Delete(MCheckRuleParameter row)
		{
			// Only the three flagged key columns are read from row; its other fields are ignored.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
				new DBCondition(SEQUENCE, row.Sequence),
				new DBCondition(HISTORY_ID, row.HistoryId),
			};
			return DeleteBase();
		}

		/// <summary>
		/// for CheckRuleParameterDAO
		/// </summary>
		/// <param name="row">削除する行のキー情報</param>
		public int DeleteId(MCheckRuleParameter row)
		{
			// Unlike Delete, this passes CHECK_RULE_ID alone, so the SEQUENCE and HISTORY_ID on
			// row are never read and are not part of the condition.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
			};
			return DeleteBase();
		}

		/// <summary>
		/// for CheckRuleParameterDAO
		/// </summary>
		/// <param name="row">追加、もしくは更新する行</param>
		public int InsertOrUpdate(MCheckRuleParameter row)
		{
			// Sends the same eleven-column list as Update and Insert. Whether a row is inserted or
			// updated is decided inside InsertOrUpdateBase, not here.
			_conditionList = new DBConditionList() {
				new DBCondition(CHECK_RULE_ID, row.CheckRuleId),
				new DBCondition(SEQUENCE, row.Sequence),
				new DBCondition(HISTORY_ID, row.HistoryId),
				new DBCondition(PARAMETER, row.Parameter),
				new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate),
				new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate),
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
