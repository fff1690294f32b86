/*
 * Reads and writes MARKING_PLACE rows as MMarkingPlace objects, keyed by a decimal COMMENT_ID.
 * Each method fills the inherited _conditionList with column and value pairs and then calls a
 * parameterless base operation, so the list set by one call stays on the instance until the next
 * call replaces it. The constructor binds the table name and the shared column definitions before
 * any of these methods is used.
 */
using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using System;
using System.Data; 

namespace lanvaRen.DB.DAO
{
	public class MarkingPlaceDAO : NormalDAOBase<MMarkingPlace>
	{
		private const string TABLE             = "MARKING_PLACE";
		public const string COMMENT_ID          = "COMMENT_ID";
		public const string MARKING_PLACE          = "MARKING_PLACE";
		public const string CREATE_USER_ID          = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID          = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID          = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID          = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION          = "ROW_VERSION";

		/// <summary>
		/// COMMENT_ID is the only entry flagged true and is decimal. CREATE_DATE and UPDATE_DATE
		/// are listed but never set by the methods below.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(
			new DBDefine[] {
				new DBDefine("CREATE_DATE", DbType.DateTime2, false),
				new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
				new DBDefine("COMMENT_ID", DbType.Decimal, true),
				new DBDefine("MARKING_PLACE", DbType.String, false),
				new DBDefine("CREATE_USER_ID", DbType.String, false),
				new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
				new DBDefine("UPDATE_USER_ID", DbType.String, false),
				new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
				new DBDefine("ROW_VERSION", DbType.Binary, false),
			});

		public MarkingPlaceDAO(DBAccess dbAccess) : base(dbAccess)
		{
			this.TableName = TABLE;
			this.DefineList = DefineParamList;
		}

		/// <summary>
		/// commentId is nullable and goes into the condition unchanged. Unlike the lookup in
		/// ManagementUserDAO, no collation is given. Returns the first row found, or null for an
		/// empty result.
		/// </summary>
		public MMarkingPlace Select(decimal? commentId)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(COMMENT_ID, commentId));

			DataTable dt = this.selectBase();
			MMarkingPlace row = null;
			if (dt.Rows.Count > 0)
			{
				row = ConvDataRow<MMarkingPlace>(dt.Rows[0]);
			}

			return row;
		}

		/// <summary>
		/// Sends all 7 mapped columns: the key, MARKING_PLACE and the five audit and version
		/// columns. Insert and InsertOrUpdate repeat this list, so the three must be kept in step.
		/// </summary>
		public int Update(MMarkingPlace row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(COMMENT_ID, row.CommentId));
			setList.Add(new DBCondition(MARKING_PLACE, row.MarkingPlace));
			setList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			setList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			setList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			setList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			setList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			// The base call that follows has no parameters and gets this list only through the
			// field.
			this._conditionList = setList;

			int ret = this.UpdateBase();

			return ret;
		}

		/// <summary>
		/// Same 7 entries as Update, handed to InsertBase; its int result is returned as is.
		/// </summary>
		public int Insert(MMarkingPlace row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(COMMENT_ID, row.CommentId));
			setList.Add(new DBCondition(MARKING_PLACE, row.MarkingPlace));
			setList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			setList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			setList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			setList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			setList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			this._conditionList = setList;

			int ret = this.InsertBase();

			return ret;
		}

		/// <summary>
		/// Only COMMENT_ID is used; MarkingPlace and the audit fields of row play no part in the
		/// delete.
		/// </summary>
		public int Delete(MMarkingPlace row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(COMMENT_ID, row.CommentId));

			this._conditionList = setList;

			int ret = this.DeleteBase();

			return ret;
		}

		/// <summary>
		/// Same 7 entries once more; InsertOrUpdateBase chooses between adding and changing the
		/// row.
		/// </summary>
		public int InsertOrUpdate(MMarkingPlace row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(COMMENT_ID, row.CommentId));
			setList.Add(new DBCondition(MARKING_PLACE, row.MarkingPlace));
			setList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			setList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			setList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			setList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			setList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
			this._conditionList = setList;

			int ret = this.InsertOrUpdateBase();

			return ret;
		}
	}
}
