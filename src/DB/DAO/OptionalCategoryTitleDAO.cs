/*
 * Maps the OPTIONAL_CATEGORY_TITLE table onto MOptionalCategoryTitle models for NormalDAOBase,
 * giving its table name and column definitions at construction. Each row holds one
 * OPTIONAL_CATEGORY_1 column and ten OPTIONAL_CATEGORY_2_n columns, identified by ECTD_NUMBER,
 * which is the only definition flagged true. Every public method builds a DBConditionList, stores
 * it in the inherited _conditionList field and then calls a parameterless base method. Because of
 * this shared field, the assignment must come directly before the base call. Select and Delete use
 * ECTD_NUMBER alone, while the write methods pass all seventeen model columns.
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
	/// OPTIONAL_CATEGORY_TITLEテーブル用データアクセスクラス
	/// </summary>
	public class OptionalCategoryTitleDAO : NormalDAOBase<MOptionalCategoryTitle>
	{
		/// <summary>
		/// DBテーブル名
		/// </summary>
		private const string TABLE = "OPTIONAL_CATEGORY_TITLE";
		
		/// <summary>
		/// eCTD番号
		/// </summary>
		public const string ECTD_NUMBER = "ECTD_NUMBER";
		
		/// <summary>
		/// オプションカテゴリ1
		/// </summary>
		public const string OPTIONAL_CATEGORY_1 = "OPTIONAL_CATEGORY_1";
		
		/// <summary>
		/// オプションカテゴリ2_1
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_1 = "OPTIONAL_CATEGORY_2_1";
		
		/// <summary>
		/// オプションカテゴリ2_2
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_2 = "OPTIONAL_CATEGORY_2_2";
		
		/// <summary>
		/// オプションカテゴリ2_3
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_3 = "OPTIONAL_CATEGORY_2_3";
		
		/// <summary>
		/// オプションカテゴリ2_4
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_4 = "OPTIONAL_CATEGORY_2_4";
		
		/// <summary>
		/// オプションカテゴリ2_5
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_5 = "OPTIONAL_CATEGORY_2_5";
		
		/// <summary>
		/// オプションカテゴリ2_6
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_6 = "OPTIONAL_CATEGORY_2_6";
		
		/// <summary>
		/// オプションカテゴリ2_7
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_7 = "OPTIONAL_CATEGORY_2_7";
		
		/// <summary>
		/// オプションカテゴリ2_8
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_8 = "OPTIONAL_CATEGORY_2_8";
		
		/// <summary>
		/// オプションカテゴリ2_9
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_9 = "OPTIONAL_CATEGORY_2_9";
		
		/// <summary>
		/// オプションカテゴリ2_10
		/// </summary>
		public const string OPTIONAL_CATEGORY_2_10 = "OPTIONAL_CATEGORY_2_10";
		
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
						new DBDefine("ECTD_NUMBER", DbType.String, true),
						new DBDefine("OPTIONAL_CATEGORY_1", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_1", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_2", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_3", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_4", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_5", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_6", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_7", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_8", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_9", DbType.String, false),
						new DBDefine("OPTIONAL_CATEGORY_2_10", DbType.String, false),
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
		public OptionalCategoryTitleDAO(DBAccess dbAccess) : base(dbAccess)
		{
			// Assigned in the constructor so that the table name is in place before any query
			// method runs on this instance.
			TableName = TABLE;
			// The static DefineParamList is shared by every instance. CREATE_DATE and UPDATE_DATE
			// appear in it, but none of the methods below sets them from the model.
			DefineList = DefineParamList;
		}
		
		/// <summary>
		/// SELECT文を実行する。
		/// </summary>
		/// <param name="ectdNumber">eCTD番号</param>
		/// <returns>検索条件に合致したモデルを返す</returns>
		public MOptionalCategoryTitle Select( 
			string ectdNumber)
		{
			// A single condition on ECTD_NUMBER, the column flagged true in DefineParamList.
			var conditionList = new DBConditionList 
			{
				new DBCondition(ECTD_NUMBER, ectdNumber),
			};
			
			// This overwrites whatever list the previous call on this instance left, which is why
			// it must precede selectBase.
			_conditionList = conditionList;
			
			// selectBase is called without arguments and returns a table of matching rows.
			var Rows = selectBase();
			// Stays null when no row has the given ECTD number, and the method returns that null.
			MOptionalCategoryTitle obj = null;
			if (Rows.Rows.Count > 0)
			{	
				// Only the first matching row is converted. ConvDataRow builds the model type
				// named in the angle brackets from that row.
				obj = ConvDataRow<MOptionalCategoryTitle>(Rows.Rows[0]);
			}
			
			return obj;
		}
		
		/// <summary>
		/// UPDATE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns>
		public int Update(MOptionalCategoryTitle row)
		{
			// Property names drop the underscore between the category numbers: OptionalCategory21
			// feeds OPTIONAL_CATEGORY_2_1, and OptionalCategory210 feeds OPTIONAL_CATEGORY_2_10,
			// not a column 21 or 210. Keep this mapping when adding columns.
			var conditionList = new DBConditionList 
			{
				new DBCondition(ECTD_NUMBER, row.EctdNumber),
				new DBCondition(OPTIONAL_CATEGORY_1, row.OptionalCategory1),
				new DBCondition(OPTIONAL_CATEGORY_2_1, row.OptionalCategory21),
				new DBCondition(OPTIONAL_CATEGORY_2_2, row.OptionalCategory22),
				new DBCondition(OPTIONAL_CATEGORY_2_3, row.OptionalCategory23),
				new DBCondition(OPTIONAL_CATEGORY_2_4, row.OptionalCategory24),
				new DBCondition(OPTIONAL_CATEGORY_2_5, row.OptionalCategory25),
				new DBCondition(OPTIONAL_CATEGORY_2_6, row.OptionalCategory26),
				new DBCondition(OPTIONAL_CATEGORY_2_7, row.OptionalCategory27),
				new DBCondition(OPTIONAL_CATEGORY_2_8, row.OptionalCategory28),
				new DBCondition(OPTIONAL_CATEGORY_2_9, row.OptionalCategory29),
				new DBCondition(OPTIONAL_CATEGORY_2_10, row.OptionalCategory210),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			// Must be set before UpdateBase, which reads no arguments. The list carries the key,
			// the eleven category columns, the audit columns and ROW_VERSION.
			_conditionList = conditionList;
			
			// The affected row count is returned, so 0 means that nothing was updated.
			return UpdateBase();
		}

		/// <summary>
		/// INSERT文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns>
		public int Insert(MOptionalCategoryTitle row)
		{
			// This repeats the Update column list entry for entry. A column added to the table
			// needs a constant, a DefineParamList entry and a line in Update, Insert and
			// InsertOrUpdate.
			var conditionList = new DBConditionList 
			{
				new DBCondition(ECTD_NUMBER, row.EctdNumber),
				new DBCondition(OPTIONAL_CATEGORY_1, row.OptionalCategory1),
				new DBCondition(OPTIONAL_CATEGORY_2_1, row.OptionalCategory21),
				new DBCondition(OPTIONAL_CATEGORY_2_2, row.OptionalCategory22),
				new DBCondition(OPTIONAL_CATEGORY_2_3, row.OptionalCategory23),
				new DBCondition(OPTIONAL_CATEGORY_2_4, row.OptionalCategory24),
				new DBCondition(OPTIONAL_CATEGORY_2_5, row.OptionalCategory25),
				new DBCondition(OPTIONAL_CATEGORY_2_6, row.OptionalCategory26),
				new DBCondition(OPTIONAL_CATEGORY_2_7, row.OptionalCategory27),
				new DBCondition(OPTIONAL_CATEGORY_2_8, row.OptionalCategory28),
				new DBCondition(OPTIONAL_CATEGORY_2_9, row.OptionalCategory29),
				new DBCondition(OPTIONAL_CATEGORY_2_10, row.OptionalCategory210),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			// This replaces the list left by any earlier call, so InsertBase receives only this
			// model's values.
			_conditionList = conditionList;
			
			// Returns the number of rows that InsertBase reports as affected.
			return InsertBase();
		}

		/// <summary>
		/// DELETE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns> 
		public int Delete(MOptionalCategoryTitle row)
		{
			// Only EctdNumber is read from the model. All the category and audit properties are
			// ignored when deleting.
			var conditionList = new DBConditionList 
			{
				new DBCondition(ECTD_NUMBER, row.EctdNumber),
			};
			
			// Assigned directly before DeleteBase, as every method in this class does with this
			// shared field.
			_conditionList = conditionList;
			
			// A result of 0 means that no row carried that ECTD number.
			return DeleteBase();
		}

		/// <summary>
		/// INSERTまたはUPDATE文を実行する。
		/// </summary>
		/// <param name="row">データを格納しているモデル</param>
		/// <returns>影響を受けた行数</returns> 
		public int InsertOrUpdate(MOptionalCategoryTitle row)
		{
			// The full column list is passed, the same as in Insert and Update. Whether a row is
			// inserted or updated is decided inside InsertOrUpdateBase.
			var conditionList = new DBConditionList 
			{
				new DBCondition(ECTD_NUMBER, row.EctdNumber),
				new DBCondition(OPTIONAL_CATEGORY_1, row.OptionalCategory1),
				new DBCondition(OPTIONAL_CATEGORY_2_1, row.OptionalCategory21),
				new DBCondition(OPTIONAL_CATEGORY_2_2, row.OptionalCategory22),
				new DBCondition(OPTIONAL_CATEGORY_2_3, row.OptionalCategory23),
				new DBCondition(OPTIONAL_CATEGORY_2_4, row.OptionalCategory24),
				new DBCondition(OPTIONAL_CATEGORY_2_5, row.OptionalCategory25),
				new DBCondition(OPTIONAL_CATEGORY_2_6, row.OptionalCategory26),
				new DBCondition(OPTIONAL_CATEGORY_2_7, row.OptionalCategory27),
				new DBCondition(OPTIONAL_CATEGORY_2_8, row.OptionalCategory28),
				new DBCondition(OPTIONAL_CATEGORY_2_9, row.OptionalCategory29),
				new DBCondition(OPTIONAL_CATEGORY_2_10, row.OptionalCategory210),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion ),
			};
			
			// This list must be in place before InsertOrUpdateBase runs, because the base call has
			// no parameters.
			_conditionList = conditionList;
			
			return InsertOrUpdateBase();
		}
	}
}
