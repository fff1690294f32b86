/*
 * Maps the OUTPUT_COMMENT table, which links an OUTPUT_ID to a COMMENT_ID, onto MOutputComment
 * models for NormalDAOBase. Select, Update, Insert, Delete and InsertOrUpdate each store a
 * DBConditionList in the inherited _conditionList field and then call a parameterless base method,
 * so the list must be set just before that call. Unlike the other DAOs, no entry in
 * DefineParamList is flagged true, and Select takes no filter. SelectMaxOutputID runs its own SQL
 * through CreateDbCommand to find the highest OUTPUT_ID, returning 0 for an empty table.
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
	/// OUTPUT_COMMENTテーブル用データアクセスクラス
	/// </summary>
	public class OutputCommentDAO : NormalDAOBase<MOutputComment>
	{
		/// <summary>
		/// DBテーブル名
		/// </summary>
		private const string TABLE = "OUTPUT_COMMENT";
		
		/// <summary>
		/// 出力情報ID
		/// </summary>
		public const string OUTPUT_ID = "OUTPUT_ID";
		
		/// <summary>
		/// コメントID
		/// </summary>
		public const string COMMENT_ID = "COMMENT_ID";
		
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
						new DBDefine("OUTPUT_ID", DbType.Decimal, false),
						new DBDefine("COMMENT_ID", DbType.Decimal, false),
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
		public OutputCommentDAO(DBAccess dbAccess) : base(dbAccess)
		{
			TableName = TABLE;
			// The static DefineParamList is shared by all instances. OUTPUT_ID and COMMENT_ID are
			// typed Decimal, which the cast in SelectMaxOutputID depends on.
			DefineList = DefineParamList;
		}
	
		/// <summary>
		/// SELECT文を実行する。
		/// </summary>
		/// <returns>検索条件に合致したモデルを返す</returns>
		public MOutputComment Select()
		{
			// The list is empty, so the query carries no column filter and the method's result
			// does not depend on any key.
			var conditionList = new DBConditionList 
			{
			};
			
			_conditionList = conditionList;
			
			// selectBase uses the empty list just assigned.
			var Rows = selectBase();
			MOutputComment obj = null;
			// When the table has no rows, obj stays null and null is returned.
			if (Rows.Rows.Count > 0)
			{	
				// Only the first returned row is converted. No ordering is given here, so which
				// record this is is not fixed by this method.
				obj = ConvDataRow<MOutputComment>(Rows.Rows[0]);
			}
			
			return obj;
		}
		
		/// <summary>
		/// UPDATE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns>
		public int Update(MOutputComment row)
		{
			// Passes both IDs, the audit columns and ROW_VERSION. UpdateBase receives them all
			// through _conditionList.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OUTPUT_ID, row.OutputId),
				new DBCondition(COMMENT_ID, row.CommentId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			_conditionList = conditionList;
			
			// Returns the affected row count from UpdateBase, so 0 means that nothing was changed.
			return UpdateBase();
		}

		/// <summary>
		/// INSERT文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns>
		public int Insert(MOutputComment row)
		{
			// Uses the same column list as Update and InsertOrUpdate. A new column has to be added
			// to all three and to DefineParamList.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OUTPUT_ID, row.OutputId),
				new DBCondition(COMMENT_ID, row.CommentId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			_conditionList = conditionList;
			
			// Returns the number of rows InsertBase reports as inserted.
			return InsertBase();
		}

		/// <summary>
		/// DELETE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns> 
		public int Delete(MOutputComment row)
		{
			// The record is identified by both ID columns of the row.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OUTPUT_ID, row.OutputId),
				new DBCondition(COMMENT_ID, row.CommentId),
			};
			
			// Set right before DeleteBase, which takes no arguments of its own.
			_conditionList = conditionList;
			
			return DeleteBase();
		}

		/// <summary>
		/// INSERTまたはUPDATE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns> 
		public int InsertOrUpdate(MOutputComment row)
		{
			// All seven model columns are passed. InsertOrUpdateBase decides whether to insert or
			// update.
			var conditionList = new DBConditionList 
			{
				new DBCondition(OUTPUT_ID, row.OutputId),
				new DBCondition(COMMENT_ID, row.CommentId),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			_conditionList = conditionList;
			
			return InsertOrUpdateBase();
		}
		
		/// <summary>
		/// 出力情報IDの最大値取得
		/// </summary>
		/// <returns>検索結果</returns>
		public decimal SelectMaxOutputID()
		{
			// SELECT文
			string sql = "SELECT MAX(OUTPUT_ID)\r\n"
			             +"                         FROM OUTPUT_COMMENT";
			
			// DbCommand生成
			DbCommand dbCommand = CreateDbCommand(sql);
			
			// SQLの実行
			DataTable dt = Select(dbCommand);
			
			// NULL以外の値が返ってきたとき
			if ("" != dt.Rows[0].ItemArray[0].ToString()) {
				// The value is unboxed straight to decimal, which matches OUTPUT_ID's Decimal
				// definition. For example, with OUTPUT_ID values 3 and 7 stored, the method
				// returns 7.
				return (decimal) dt.Rows[0].ItemArray[0];
			}
		
			// An aggregate without GROUP BY always yields one row, so dt.Rows[0] exists even for
			// an empty table. That row holds DBNull, which fails the test above, so the method
			// returns 0.
			return 0;
		}
	}
}
