/*
 * Reads and writes rows of the PRECONDITION_RULE_PARAMETER_DETAIL table, which is keyed by rule ID
 * and parameter sequence with no history column. The constructor gives the base class the table
 * name and the column definitions, including a Boolean check flag and a decimal display order.
 * Each method loads the inherited _conditionList field with column/value pairs and then calls a
 * parameterless base method, so that field carries each call's data. One instance should therefore
 * finish one call before the next call reassigns the list. There is no method that deletes by rule
 * ID alone.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;


namespace lanvaRen.DB.DAO
{
	/// <summary>
	/// 事前条件ルールパラメータ明細DAO
	/// </summary>
	public class PreconditionRuleParameterDetailDAO : NormalDAOBase<MPreconditionRuleParameterDetail>
	{

		/// <summary>
		/// テーブル名
		/// </summary>
		private const string TABLE = "PRECONDITION_RULE_PARAMETER_DETAIL";

		/// <summary>
		/// 事前条件ルールID
		/// </summary>
		public const string PRECONDITION_RULE_ID = "PRECONDITION_RULE_ID";

		/// <summary>
		/// 事前条件ルールパラメータ順
		/// </summary>
		public const string PRECONDITION_RULE_PARAMETER_SEQUENCE = "PRECONDITION_RULE_PARAMETER_SEQUENCE";

		/// <summary>
		/// パラメータ種別
		/// </summary>
		public const string PARAMETER_TYPE = "PARAMETER_TYPE";

		/// <summary>
		/// パラメータ説明
		/// </summary>
		public const string PARAMETER_DESCRIPTION = "PARAMETER_DESCRIPTION";

		/// <summary>
		/// チェックフラグ
		/// </summary>
		public const string CHECK_FLAG = "CHECK_FLAG";

		/// <summary>
		/// 表示順
		/// </summary>
		public const string DISPLAY_SEQUENCE = "DISPLAY_SEQUENCE";

		/// <summary>
		/// 共通パラメータID
		/// </summary>
		public const string COMMON_PARAMETER_ID = "COMMON_PARAMETER_ID";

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
			new DBDefine(PARAMETER_TYPE, DbType.String, false),
			new DBDefine(PARAMETER_DESCRIPTION, DbType.String, false),
			new DBDefine(CHECK_FLAG, DbType.Boolean, false),
			new DBDefine(DISPLAY_SEQUENCE, DbType.Decimal, false),
			new DBDefine(COMMON_PARAMETER_ID, DbType.String, false),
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
		public PreconditionRuleParameterDetailDAO(DBAccess dbAccess) : base(dbAccess)
		{
			// The table name and the shared definitions are set before any method runs, so every
			// base call made later through this instance already has them.
			TableName = TABLE;
			// The two columns flagged true, rule ID and parameter sequence, are the ones Select
			// and Delete filter on. The other twelve defined columns are plain data.
			DefineList = DefineParamList;
		}

		/// <summary>
		/// 排他ロックを掛けて1件取得する
		/// </summary>
		/// <param name="preconditionRuleId">事前条件ルールID</param>
		/// <param name="preconditionRuleParameterSequence">事前条件ルールパラメータ順</param>
		/// <returns>Model</returns>
		public MPreconditionRuleParameterDetail Select(decimal? preconditionRuleId, decimal? preconditionRuleParameterSequence)
		{
			// The key is two columns here, where the parameter DAO uses three, so a rule ID and a
			// sequence pick out one detail row regardless of history.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, preconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, preconditionRuleParameterSequence)
			};

			// The two key conditions set above are all the query input this class supplies.
			// selectBase itself receives no arguments.
			var dataTable = selectBase();

			MPreconditionRuleParameterDetail model = null;
			// An empty result leaves model null and callers must handle it. When more than one row
			// is returned, only the first is converted to the model.
			if (dataTable.Rows.Count > 0)
			{
				model = ConvDataRow<MPreconditionRuleParameterDetail>(dataTable.Rows[0]);
			}

			return model;
		}

		/// <summary>
		/// 排他ロックで取得したレコードを更新する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int Update(MPreconditionRuleParameterDetail row)
		{
			// Twelve columns are sent in definition-list order: all defined columns except
			// CREATE_DATE and UPDATE_DATE. CHECK_FLAG takes the model's Boolean value and
			// DISPLAY_SEQUENCE its decimal. A null row fails with NullReferenceException before
			// the base call.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, row.PreconditionRuleParameterSequence),
				new DBCondition(PARAMETER_TYPE, row.ParameterType),
				new DBCondition(PARAMETER_DESCRIPTION, row.ParameterDescription),
				new DBCondition(CHECK_FLAG, row.CheckFlag),
				new DBCondition(DISPLAY_SEQUENCE, row.DisplaySequence),
				new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion)
			};

			// The number of affected rows from UpdateBase is returned as is.
			return UpdateBase();
		}

		/// <summary>
		/// レコードを挿入する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int Insert(MPreconditionRuleParameterDetail row)
		{
			// Insert builds the same twelve-column list as Update and InsertOrUpdate, so a column
			// added to DefineParamList has to be added in all three places to be written.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, row.PreconditionRuleParameterSequence),
				new DBCondition(PARAMETER_TYPE, row.ParameterType),
				new DBCondition(PARAMETER_DESCRIPTION, row.ParameterDescription),
				new DBCondition(CHECK_FLAG, row.CheckFlag),
				new DBCondition(DISPLAY_SEQUENCE, row.DisplaySequence),
				new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion)
			};

			// Only the base method differs from Update; the data handed over is identical.
			return InsertBase();
		}

		/// <summary>
		/// 排他ロックで取得したレコードを削除する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int Delete(MPreconditionRuleParameterDetail row)
		{
			// Only the two key columns are passed. ParameterType, RowVersion and every other field
			// of row are ignored by this delete.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, row.PreconditionRuleParameterSequence)
			};

			// The changed-row count from DeleteBase is the result.
			return DeleteBase();
		}

		/// <summary>
		/// レコード更新を試行（なければ挿入）する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int InsertOrUpdate(MPreconditionRuleParameterDetail row)
		{
			// This list is identical to the Update and Insert lists, so all three must be changed
			// together when columns change.
			_conditionList = new DBConditionList
			{
				new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId),
				new DBCondition(PRECONDITION_RULE_PARAMETER_SEQUENCE, row.PreconditionRuleParameterSequence),
				new DBCondition(PARAMETER_TYPE, row.ParameterType),
				new DBCondition(PARAMETER_DESCRIPTION, row.ParameterDescription),
				new DBCondition(CHECK_FLAG, row.CheckFlag),
				new DBCondition(DISPLAY_SEQUENCE, row.DisplaySequence),
				new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion)
			};

			// The count from InsertOrUpdateBase is returned unchanged.
			return InsertOrUpdateBase();
		}
	}
}
