/*
 * Reads and writes rows of the RECEPTION_GROUP_PERMISSION table, keyed by group ID and
 * effectuation date. The constructor gives the base class the table name and the column
 * definitions. Each method fills the inherited _conditionList field with column/value pairs, then
 * calls a base method that takes no arguments. This makes the field the shared state between the
 * two, so each method must make its base call before the list is reassigned on the same instance.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;


namespace lanvaRen.DB.DAO
{
	/// <summary>
	/// 受信組織書庫権限DAO
	/// </summary>
	public class ReceptionGroupPermissionDAO : NormalDAOBase<MReceptionGroupPermission>
	{

		/// <summary>
		/// テーブル名
		/// </summary>
		private const string TABLE = "RECEPTION_GROUP_PERMISSION";

		/// <summary>
		/// グループID
		/// </summary>
		public const string GROUP_ID = "GROUP_ID";

		/// <summary>
		/// 発効日
		/// </summary>
		public const string EFFECTUATION_DATE = "EFFECTUATION_DATE";

		/// <summary>
		/// 失効日
		/// </summary>
		public const string LAPSE_DATE = "LAPSE_DATE";

		/// <summary>
		/// 備考
		/// </summary>
		public const string REMARKS = "REMARKS";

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
			new DBDefine(GROUP_ID, DbType.Decimal, true),
			new DBDefine(EFFECTUATION_DATE, DbType.DateTime2, true),
			new DBDefine(LAPSE_DATE, DbType.DateTime2, false),
			new DBDefine(REMARKS, DbType.String, false),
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
		public ReceptionGroupPermissionDAO(DBAccess dbAccess) : base(dbAccess)
		{
			// The table name and the definition list are assigned before any method can run, so
			// each base call on this instance has them.
			TableName = TABLE;
			// GROUP_ID and EFFECTUATION_DATE, the two columns flagged true, are exactly the
			// conditions used by Select and Delete. LAPSE_DATE is a plain data column.
			DefineList = DefineParamList;
		}

		/// <summary>
		/// 排他ロックを掛けて1件取得する
		/// </summary>
		/// <param name="groupId">グループID</param>
		/// <param name="effectuationDate">発効日</param>
		/// <returns>Model</returns>
		public MReceptionGroupPermission Select(decimal? groupId, DateTime? effectuationDate)
		{
			// The effectuation date is used here as part of the key, not as a date to test against
			// a validity range. LAPSE_DATE plays no part in the lookup, so callers need the
			// effectuation date of the stored row.
			_conditionList = new DBConditionList
			{
				new DBCondition(GROUP_ID, groupId),
				new DBCondition(EFFECTUATION_DATE, effectuationDate)
			};

			// The key conditions above are the only query input this class supplies to the
			// argument-free selectBase.
			var dataTable = selectBase();

			MReceptionGroupPermission model = null;
			// When nothing matches, null is returned. When several rows come back, only Rows[0]
			// becomes the model.
			if (dataTable.Rows.Count > 0)
			{
				model = ConvDataRow<MReceptionGroupPermission>(dataTable.Rows[0]);
			}

			return model;
		}

		/// <summary>
		/// 排他ロックで取得したレコードを更新する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int Update(MReceptionGroupPermission row)
		{
			// Nine columns are sent in definition-list order: every defined column except
			// CREATE_DATE and UPDATE_DATE. ROW_VERSION is whatever value the caller's model holds.
			// A null row throws NullReferenceException before the base call.
			_conditionList = new DBConditionList
			{
				new DBCondition(GROUP_ID, row.GroupId),
				new DBCondition(EFFECTUATION_DATE, row.EffectuationDate),
				new DBCondition(LAPSE_DATE, row.LapseDate),
				new DBCondition(REMARKS, row.Remarks),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion)
			};

			return UpdateBase();
		}

		/// <summary>
		/// レコードを挿入する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int Insert(MReceptionGroupPermission row)
		{
			// Insert sends the same nine columns as Update and InsertOrUpdate. A new column in
			// DefineParamList must be added to all three lists to be written.
			_conditionList = new DBConditionList
			{
				new DBCondition(GROUP_ID, row.GroupId),
				new DBCondition(EFFECTUATION_DATE, row.EffectuationDate),
				new DBCondition(LAPSE_DATE, row.LapseDate),
				new DBCondition(REMARKS, row.Remarks),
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
		public int Delete(MReceptionGroupPermission row)
		{
			// Only the group ID and effectuation date are passed. LapseDate, Remarks and
			// RowVersion in row are ignored.
			_conditionList = new DBConditionList
			{
				new DBCondition(GROUP_ID, row.GroupId),
				new DBCondition(EFFECTUATION_DATE, row.EffectuationDate)
			};

			return DeleteBase();
		}

		/// <summary>
		/// レコード更新を試行（なければ挿入）する
		/// </summary>
		/// <param name="row">Model</param>
		/// <returns>変更行数</returns>
		public int InsertOrUpdate(MReceptionGroupPermission row)
		{
			// The list duplicates the Update list, so these two methods send the same data to
			// different base methods.
			_conditionList = new DBConditionList
			{
				new DBCondition(GROUP_ID, row.GroupId),
				new DBCondition(EFFECTUATION_DATE, row.EffectuationDate),
				new DBCondition(LAPSE_DATE, row.LapseDate),
				new DBCondition(REMARKS, row.Remarks),
				new DBCondition(CREATE_USER_ID, row.CreateUserId),
				new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
				new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
				new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
				new DBCondition(ROW_VERSION, row.RowVersion)
			};

			return InsertOrUpdateBase();
		}
	}
}
