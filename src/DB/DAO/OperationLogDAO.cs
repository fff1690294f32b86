/*
 * Maps the OPERATION_LOG table onto MOperationLog models for NormalDAOBase, giving the table name
 * and column definitions once at construction. Each public method turns its arguments or a model
 * into a DBConditionList of column-name/value pairs, stores it in the inherited _conditionList
 * field, and then calls a base method that takes no arguments. Because that field is per-instance
 * state that every call replaces, the list has to be assigned immediately before the base call.
 * Select and Delete filter on OPERATION_TIME and USER_ID only, while Update, Insert and
 * InsertOrUpdate pass every model column.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Transactions;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
	/// <summary>
	/// OPERATION_LOGテーブル用データアクセスクラス
	/// </summary>
	public class OperationLogDAO : NormalDAOBase<MOperationLog>
	{
		/// <summary>
		/// DBテーブル名
		/// </summary>
		private const string TABLE = "OPERATION_LOG";
		
		/// <summary>
		/// 操作日時
		/// </summary>
		public const string OPERATION_TIME = "OPERATION_TIME";
		
		/// <summary>
		/// ユーザーID
		/// </summary>
		public const string USER_ID = "USER_ID";
		
		/// <summary>
		/// ユーザー名
		/// </summary>
		public const string USER_NAME = "USER_NAME";
		
		/// <summary>
		/// 収集ログ
		/// </summary>
		public const string LOG_TYPE = "LOG_TYPE";
		
		/// <summary>
		/// 操作
		/// </summary>
		public const string OPERATION_TYPE = "OPERATION_TYPE";
		
		/// <summary>
		/// 画面ID
		/// </summary>
		public const string SCREEN_ID = "SCREEN_ID";
		
		/// <summary>
		/// 操作結果
		/// </summary>
		public const string OPERATION_RESULT = "OPERATION_RESULT";
		
		/// <summary>
		/// 操作結果詳細
		/// </summary>
		public const string RESULT_DETAIL = "RESULT_DETAIL";
		
		/// <summary>
		/// eCTD番号
		/// </summary>
		public const string ECTD_NUMBER = "ECTD_NUMBER";
		
		/// <summary>
		/// シーケンス番号
		/// </summary>
		public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
		
		/// <summary>
		/// 登録ユーザID
		/// </summary>
		public const string CREATE_USER_ID = "CREATE_USER_ID";
		
		/// <summary>
		/// 登録機能ID
		/// </summary>
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
		
		/// <summary>
		/// 更新ユーザID
		/// </summary>
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";
		
		/// <summary>
		/// 更新機能ID
		/// </summary>
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
		
		/// <summary>
		/// ROW_VERSION
		/// </summary>
		public const string ROW_VERSION = "ROW_VERSION";
	
		/// <summary>
		/// DBパラメータ定義リスト
		/// </summary>
		private static readonly DBDefineList DefineParamList = 
			new DBDefineList(
				new DBDefine[]
					{
						new DBDefine("CREATE_DATE", DbType.DateTime2, false),
						new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
						new DBDefine("OPERATION_TIME", DbType.DateTime2, true),
						new DBDefine("USER_ID", DbType.String, true),
						new DBDefine("USER_NAME", DbType.String, false),
						new DBDefine("LOG_TYPE", DbType.String, false),
						new DBDefine("OPERATION_TYPE", DbType.String, false),
						new DBDefine("SCREEN_ID", DbType.String, false),
						new DBDefine("OPERATION_RESULT", DbType.String, false),
						new DBDefine("RESULT_DETAIL", DbType.String, false),
						new DBDefine("ECTD_NUMBER", DbType.String, false),
						new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, false),
						new DBDefine("CREATE_USER_ID", DbType.String, false),
						new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
						new DBDefine("UPDATE_USER_ID", DbType.String, false),
						new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
						new DBDefine("ROW_VERSION", DbType.Binary, false),
					});
	
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="dbAccess">データベースアクセスクラス</param>
		public OperationLogDAO(DBAccess dbAccess) : base(dbAccess)
		{
			// Set here so that every instance has its table name and column definitions before any
			// Select, Update, Insert, Delete or InsertOrUpdate call.
			TableName = TABLE;
			// DefineParamList is static and shared by all instances. Its entries flagged true are
			// OPERATION_TIME and USER_ID, the same pair that Select and Delete filter on.
			// CREATE_DATE and UPDATE_DATE are defined there, but no method here sets them from the
			// model.
			DefineList = DefineParamList;
		}
	
		/// <summary>
		/// SELECT文を実行する。
		/// </summary>
		/// <param name="operationTime">操作日時</param>
		/// <param name="userId">ユーザーID</param>
		/// <returns>検索条件に合致したモデルを返す</returns>
		public MOperationLog Select( 
			DateTime? operationTime,
			string userId)
		{
			// Each column constant used here also names an entry in DefineParamList, which gives
			// its DbType. For example, OPERATION_TIME pairs with DateTime2 and USER_ID with
			// String.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OPERATION_TIME, operationTime),
				new DBCondition(USER_ID, userId),
			};
			
			// This replaces any list left by an earlier call on this instance, so it must come
			// before selectBase.
			_conditionList = conditionList;
			
			// selectBase takes no arguments and returns a table whose Rows collection holds the
			// matching records.
			var Rows = selectBase();
			MOperationLog obj = null;
			// When nothing matches, Rows is empty and obj stays null, so callers must handle a
			// null result.
			if (Rows.Rows.Count > 0)
			{	
				// Only the first row is converted to a model. Any further rows with the same time
				// and user are not returned.
				obj = ConvDataRow<MOperationLog>(Rows.Rows[0]);
			}
			
			return obj;
		}
		
		/// <summary>
		/// UPDATE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns>
		public int Update(MOperationLog row)
		{
			// Every model column is listed, including the two key columns and ROW_VERSION.
			// UpdateBase receives all of them through _conditionList.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OPERATION_TIME, row.OperationTime),
				new DBCondition(USER_ID, row.UserId),
				new DBCondition(USER_NAME, row.UserName),
				new DBCondition(LOG_TYPE, row.LogType),
				new DBCondition(OPERATION_TYPE, row.OperationType),
				new DBCondition(SCREEN_ID, row.ScreenId),
				new DBCondition(OPERATION_RESULT, row.OperationResult),
				new DBCondition(RESULT_DETAIL, row.ResultDetail),
				new DBCondition(ECTD_NUMBER, row.EctdNumber),
				new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			// This must be assigned before UpdateBase, because the base call receives no list of
			// its own.
			_conditionList = conditionList;
			
			// Returns the affected row count, so 0 means that no row was changed.
			return UpdateBase();
		}

		/// <summary>
		/// INSERT文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns>
		public int Insert(MOperationLog row)
		{
			// This is the same column list as in Update and InsertOrUpdate, but built separately.
			// Adding a column means editing all three lists and DefineParamList.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OPERATION_TIME, row.OperationTime),
				new DBCondition(USER_ID, row.UserId),
				new DBCondition(USER_NAME, row.UserName),
				new DBCondition(LOG_TYPE, row.LogType),
				new DBCondition(OPERATION_TYPE, row.OperationType),
				new DBCondition(SCREEN_ID, row.ScreenId),
				new DBCondition(OPERATION_RESULT, row.OperationResult),
				new DBCondition(RESULT_DETAIL, row.ResultDetail),
				new DBCondition(ECTD_NUMBER, row.EctdNumber),
				new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			// The list left by any earlier call is overwritten here, so InsertBase sees only this
			// row's values.
			_conditionList = conditionList;
			
			return InsertBase();
		}

		/// <summary>
		/// DELETE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns> 
		public int Delete(MOperationLog row)
		{
			// Only the two columns flagged true in DefineParamList identify the row. Other model
			// properties are ignored, so a model with just OperationTime and UserId filled is
			// enough.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OPERATION_TIME, row.OperationTime),
				new DBCondition(USER_ID, row.UserId),
			};
			
			_conditionList = conditionList;
			
			// A result of 0 means that no row matched that time and user.
			return DeleteBase();
		}

		/// <summary>
		/// INSERTまたはUPDATE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns> 
		public int InsertOrUpdate(MOperationLog row)
		{
			// The full column list is passed, as in Insert and Update. The choice between
			// inserting and updating is made inside InsertOrUpdateBase.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OPERATION_TIME, row.OperationTime),
				new DBCondition(USER_ID, row.UserId),
				new DBCondition(USER_NAME, row.UserName),
				new DBCondition(LOG_TYPE, row.LogType),
				new DBCondition(OPERATION_TYPE, row.OperationType),
				new DBCondition(SCREEN_ID, row.ScreenId),
				new DBCondition(OPERATION_RESULT, row.OperationResult),
				new DBCondition(RESULT_DETAIL, row.ResultDetail),
				new DBCondition(ECTD_NUMBER, row.EctdNumber),
				new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			_conditionList = conditionList;
			
			return InsertOrUpdateBase();
		}
	}
}
