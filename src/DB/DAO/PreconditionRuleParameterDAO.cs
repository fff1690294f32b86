/*
 * Reads and writes rows of the PRECONDITION_RULE_PARAMETER table one row at a time, keyed by rule
 * ID, parameter sequence and history ID. The constructor gives the base class the table name and
 * the column list. Each public method then fills the inherited _conditionList field with
 * column/value pairs and calls a base method that takes no arguments, so that field is the only
 * data that passes from this class to the base per call. Because the list is kept in a field and
 * not a local variable, each method must reach its base call before another method on the same
 * instance replaces the list.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;


namespace lanvaRen.DB.DAO
{
	/// <summary>
	/// 事前条件ルールパラメータDAO
	/// </summary>
	public class PreconditionRuleParameterDAO : NormalDAOBase<MPreconditionRuleParameter>
	{

		/// <summary>
		/// テーブル名
		/// </summary>
		private const string TABLE = "PRECONDITION_RULE_PARAMETER";

		/// <summary>
		/// 事前条件ルールID
		/// </summary>
		public const string PRECONDITION_RULE_ID = "PRECONDITION_RULE_ID";

		/// <summary>
		/// 事前条件ルールパラメータ順
		/// </summary>
		public const string PRECONDITION_RULE_PARAMETER_SEQUENCE = "PRECONDITION_RULE_PARAMETER_SEQUENCE";

		/// <summary>
		/// 改訂番号
		/// </summary>
		public const string HISTORY_ID = "HISTORY_ID";

		/// <summary>
		/// パラメータ値
		/// </summary>
		public const string PARAMETER = "PARAMETER";

		/// <summary>
		/// 有効開始日
		/// </summary>
		public const string EFFECTIVE_START_DATE = "EFFECTIVE_START_DATE";

		/// <summary>
		/// 有効終了日
		/// </summary>
		public const string EFFECTIVE_END_DATE = "EFFECTIVE_END_DATE";

		/// <summary>
		/// 登録者
		/// </summary>
		public const string CREATE_USER_ID = "CREATE_USER_ID";

		/// <summary>
		/// 登録プログラム
		/// </summary>
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";

		/// <summary>
		/// 更新者
		/// </summary>
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";

		/// <summary>
		/// 更新プログラム
		/// </summary>
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";

		/// <summary>
		/// 行更新カウンタ
		/// </summary>
		public const string ROW_VERSION = "ROW_VERSION";

		/// <summary>
		/// 定義リスト
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(new[]
		{
			new DBDefine("CREATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine(PRECONDITION_RULE_ID, DbType.Decimal, true),
			new DBDefine(PRECONDITION_RULE_PARAMETER_SEQUENCE, DbType.Decimal, true),
			new DBDefine(HISTORY_ID, DbType.Decimal, true),
			new DBDefine(PARAMETER, DbType.String, false),
			new DBDefine(EFFECTIVE_START_DATE, DbType.DateTime2, false),
			new DBDefine(EFFECTIVE_END_DATE, DbType.DateTime2, false),
			new DBDefine(CREATE_USER_ID, DbType.String, false),
			new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(UPDATE_USER_ID, DbType.String, false),
			new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(ROW_VERSION, DbType.Binary, false)
		});

		/// <summary> 
		/// コンストラクタ
		/// </summary>
		/// <param name="dbAccess">DBアクセス情報</param>
		public PreconditionRuleParameterDAO(DBAccess dbAccess) : base(dbAccess)
		{
			// These two values are set once here, so every later base call on this instance
			// already has the table and column definitions before any method fills _conditionList.
			TableName = TABLE;
			// DefineParamList is static readonly, so all instances share one list. Its three
			// columns flagged true (rule ID, parameter sequence, history ID) are exactly the
			// columns that Select and Delete filter on.
			DefineList = DefineParamList;
		}

		/// <summary>
		/// 排他ロックを掛けて1件取得する
		/// </summary>
		/// <param name="preconditionRuleId">事前条件ルールID</param>
		/// <param name="preconditionRuleParameterSequence">事前条件ルールパラメータ順</param>
		/// <param name="historyId">改訂番号</param>
		/// <returns>Model</returns>
		public MPreconditionRuleParameter Select(decimal? preconditionRuleId, decimal? preconditionRuleParameterSequence, decimal? historyId)
		{
			// A new list replaces whatever the previous call left in the field, so conditions
			// never carry over from one method to the next.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, preconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, preconditionRuleParameterSequence),
				new DBCondition(HISTORY_ID, historyId)
			};

			// selectBase takes no arguments: the three key conditions above, together with
			// TableName and DefineList from the constructor, are all this class gives it.
			var dataTable = selectBase();

			MPreconditionRuleParameter model = null;
			// If no row matches, model stays null and callers must check for it. If several rows
			// come back, only Rows[0] is converted and the rest are dropped.
			if (dataTable.Rows.Count > 0)
			{
				model = ConvDataRow<MPreconditionRuleParameter>(dataTable.Rows[0]);
			}

			return model;
		}

		/// <summary>
		/// 排他ロックで取得したレコードを更新する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int Update(MPreconditionRuleParameter row)
		{
			// Eleven columns are passed, in definition-list order: every defined column except
			// CREATE_DATE and UPDATE_DATE, which no method here ever supplies. ROW_VERSION is the
			// value the caller's model currently holds. A null row throws NullReferenceException
			// here, before any database call.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, row.PreconditionRuleParameterSequence),
				new DBCondition(HISTORY_ID, row.HistoryId),
				new DBCondition(PARAMETER, row.Parameter),
				new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate),
				new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion)
			};

			// The count from UpdateBase is returned unchanged.
			return UpdateBase();
		}

		/// <summary>
		/// レコードを挿入する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int Insert(MPreconditionRuleParameter row)
		{
			// The list is the same eleven columns as in Update and InsertOrUpdate; only the base
			// call below differs. A column added to DefineParamList must be added to all three
			// lists to be written.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, row.PreconditionRuleParameterSequence),
				new DBCondition(HISTORY_ID, row.HistoryId),
				new DBCondition(PARAMETER, row.Parameter),
				new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate),
				new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion)
			};

			return InsertBase();
		}

		/// <summary>
		/// 排他ロックで取得したレコードを削除する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int Delete(MPreconditionRuleParameter row)
		{
			// Only the three key columns are passed, so every other field of row, including
			// ROW_VERSION, is ignored by this delete.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, row.PreconditionRuleParameterSequence),
				new DBCondition(HISTORY_ID, row.HistoryId)
			};

			return DeleteBase();
		}

		/// <summary>
		/// 親IDを指定して削除する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int DeleteId(MPreconditionRuleParameter row)
		{
			// Only the rule ID is given, so unlike Delete this call is not narrowed to one
			// parameter sequence or history ID. Every other field of row is ignored.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId)
			};

			return DeleteBase();
		}

		/// <summary>
		/// レコード更新を試行（なければ挿入）する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int InsertOrUpdate(MPreconditionRuleParameter row)
		{
			// The same eleven-column list as Update is built again, so the two methods send
			// identical data and differ only in which base method receives it.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, row.PreconditionRuleParameterSequence),
				new DBCondition(HISTORY_ID, row.HistoryId),
				new DBCondition(PARAMETER, row.Parameter),
				new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate),
				new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion)
			};

			// The count from InsertOrUpdateBase is passed back as the result.
			return InsertOrUpdateBase();
		}

	}
}
