/*
 * Reads and writes rows of the REPLY_LAYER table, one MReplyLayer model per row, through the
 * inherited NormalDAOBase routines. Each public method builds a fresh DBConditionList from its
 * argument, stores it in the inherited _conditionList field, and then calls a parameterless base
 * routine (selectBase, UpdateBase, InsertBase, DeleteBase or InsertOrUpdateBase). Because those
 * routines take no arguments, the field is the only way the values reach them, so the assignment
 * must come before the call. Select and Delete use only COMMENT_ID, while Update, Insert and
 * InsertOrUpdate pass every column except CREATE_DATE and UPDATE_DATE.
 */
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;
using System.Data;
namespace lanvaRen.DB.DAO
{
	public class ReplyLayerDAO : NormalDAOBase<MReplyLayer>
	{
		/// <summary>
		/// Holds the same table name that the constructor assigns as a literal, so renaming the
		/// table means changing both places.
		/// </summary>
		private const string TABLE = "REPLY_LAYER";
		/// <summary>
		/// These public constants repeat the column names used in the define list, but the methods
		/// below pass string literals instead, so renaming a column means editing the literals as
		/// well as the constant.
		/// </summary>
		public const string COMMENT_ID = "COMMENT_ID";
		public const string COMMENT_NODE_ID = "COMMENT_NODE_ID";
		public const string PARENT_COMMENT_NODE_ID = "PARENT_COMMENT_NODE_ID";
		public const string PATH_ID = "PATH_ID";
		public const string LAYER_NAME = "LAYER_NAME";
		public const string COMMENT_PATH = "COMMENT_PATH";
		public const string ROUTE_ID = "ROUTE_ID";
		public const string ROUTE_USERNAME = "ROUTE_USERNAME";
		public const string ROUTE_CREATE_TIME = "ROUTE_CREATE_TIME";
		public const string CREATE_USER_ID = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION = "ROW_VERSION";
		/// <summary>
		/// Each entry gives a column name, its DbType and a flag; COMMENT_ID is the only one
		/// flagged true, and it is the only column Select and Delete filter on. CREATE_DATE and
		/// UPDATE_DATE are defined here, but no method in this class adds them to a condition list.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
		{
			new DBDefine("CREATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine("COMMENT_ID", DbType.Decimal, true),
			new DBDefine("COMMENT_NODE_ID", DbType.String, false),
			new DBDefine("PARENT_COMMENT_NODE_ID", DbType.String, false),
			new DBDefine("PATH_ID", DbType.Decimal, false),
			new DBDefine("LAYER_NAME", DbType.String, false),
			new DBDefine("COMMENT_PATH", DbType.String, false),
			new DBDefine("ROUTE_ID", DbType.Decimal, false),
			new DBDefine("ROUTE_USERNAME", DbType.String, false),
			new DBDefine("ROUTE_CREATE_TIME", DbType.DateTime2, false),
			new DBDefine("CREATE_USER_ID", DbType.String, false),
			new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
			new DBDefine("UPDATE_USER_ID", DbType.String, false),
			new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
			new DBDefine("ROW_VERSION", DbType.Binary, false)
		});
		/// <summary>
		/// Binds the table name and the static define list, which is built once and shared by every
		/// instance.
		/// </summary>
		public ReplyLayerDAO(DBAccess dbAccess) : base(dbAccess)
		{
			base.TableName = "REPLY_LAYER";
			this.DefineList = ReplyLayerDAO.DefineParamList;
		}
		/// <summary>
		/// Looks up one row by COMMENT_ID; selectBase takes no arguments, so the single condition
		/// reaches it only through _conditionList.
		/// </summary>
		public MReplyLayer Select(decimal? commentId)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("COMMENT_ID", commentId));
			this._conditionList = dBConditionList;
			DataTable dataTable = this.selectBase();
			MReplyLayer result = null;
			// With zero rows the method returns null, so callers must check for it; with more than
			// one row only Rows[0] is converted, e.g. two matches yield the first and drop the
			// second.
			if (dataTable.Rows.Count > 0)
			{
				result = this.ConvDataRow<MReplyLayer>(dataTable.Rows[0]);
			}
			return result;
		}
		/// <summary>
		/// Passes all 14 non-date columns in the same order as the define list, ending with
		/// ROW_VERSION taken unchanged from the model.
		/// </summary>
		public int Update(MReplyLayer row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("COMMENT_ID", row.CommentId));
			dBConditionList.Add(new DBCondition("COMMENT_NODE_ID", row.CommentNodeId));
			dBConditionList.Add(new DBCondition("PARENT_COMMENT_NODE_ID", row.ParentCommentNodeId));
			dBConditionList.Add(new DBCondition("PATH_ID", row.PathId));
			dBConditionList.Add(new DBCondition("LAYER_NAME", row.LayerName));
			dBConditionList.Add(new DBCondition("COMMENT_PATH", row.CommentPath));
			dBConditionList.Add(new DBCondition("ROUTE_ID", row.RouteId));
			dBConditionList.Add(new DBCondition("ROUTE_USERNAME", row.RouteUsername));
			dBConditionList.Add(new DBCondition("ROUTE_CREATE_TIME", row.RouteCreateTime));
			dBConditionList.Add(new DBCondition("CREATE_USER_ID", row.CreateUserId));
			dBConditionList.Add(new DBCondition("CREATE_FUNCTION_ID", row.CreateFunctionId));
			dBConditionList.Add(new DBCondition("UPDATE_USER_ID", row.UpdateUserId));
			dBConditionList.Add(new DBCondition("UPDATE_FUNCTION_ID", row.UpdateFunctionId));
			dBConditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
			this._conditionList = dBConditionList;
			return this.UpdateBase();
		}
		/// <summary>
		/// Builds exactly the same 14 conditions as Update and InsertOrUpdate and differs only in
		/// the base routine it calls, so a new column must be added to all three lists.
		/// </summary>
		public int Insert(MReplyLayer row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("COMMENT_ID", row.CommentId));
			dBConditionList.Add(new DBCondition("COMMENT_NODE_ID", row.CommentNodeId));
			dBConditionList.Add(new DBCondition("PARENT_COMMENT_NODE_ID", row.ParentCommentNodeId));
			dBConditionList.Add(new DBCondition("PATH_ID", row.PathId));
			dBConditionList.Add(new DBCondition("LAYER_NAME", row.LayerName));
			dBConditionList.Add(new DBCondition("COMMENT_PATH", row.CommentPath));
			dBConditionList.Add(new DBCondition("ROUTE_ID", row.RouteId));
			dBConditionList.Add(new DBCondition("ROUTE_USERNAME", row.RouteUsername));
			dBConditionList.Add(new DBCondition("ROUTE_CREATE_TIME", row.RouteCreateTime));
			dBConditionList.Add(new DBCondition("CREATE_USER_ID", row.CreateUserId));
			dBConditionList.Add(new DBCondition("CREATE_FUNCTION_ID", row.CreateFunctionId));
			dBConditionList.Add(new DBCondition("UPDATE_USER_ID", row.UpdateUserId));
			dBConditionList.Add(new DBCondition("UPDATE_FUNCTION_ID", row.UpdateFunctionId));
			dBConditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
			this._conditionList = dBConditionList;
			return this.InsertBase();
		}
		/// <summary>
		/// Only the key goes into the conditions, so every other field of row is ignored; a model
		/// with CommentId 5 targets COMMENT_ID 5 whatever its other values are.
		/// </summary>
		public int Delete(MReplyLayer row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("COMMENT_ID", row.CommentId));
			this._conditionList = dBConditionList;
			return this.DeleteBase();
		}
		/// <summary>
		/// Uses the same full column list as Update and Insert but hands it to InsertOrUpdateBase.
		/// </summary>
		public int InsertOrUpdate(MReplyLayer row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("COMMENT_ID", row.CommentId));
			dBConditionList.Add(new DBCondition("COMMENT_NODE_ID", row.CommentNodeId));
			dBConditionList.Add(new DBCondition("PARENT_COMMENT_NODE_ID", row.ParentCommentNodeId));
			dBConditionList.Add(new DBCondition("PATH_ID", row.PathId));
			dBConditionList.Add(new DBCondition("LAYER_NAME", row.LayerName));
			dBConditionList.Add(new DBCondition("COMMENT_PATH", row.CommentPath));
			dBConditionList.Add(new DBCondition("ROUTE_ID", row.RouteId));
			dBConditionList.Add(new DBCondition("ROUTE_USERNAME", row.RouteUsername));
			dBConditionList.Add(new DBCondition("ROUTE_CREATE_TIME", row.RouteCreateTime));
			dBConditionList.Add(new DBCondition("CREATE_USER_ID", row.CreateUserId));
			dBConditionList.Add(new DBCondition("CREATE_FUNCTION_ID", row.CreateFunctionId));
			dBConditionList.Add(new DBCondition("UPDATE_USER_ID", row.UpdateUserId));
			dBConditionList.Add(new DBCondition("UPDATE_FUNCTION_ID", row.UpdateFunctionId));
			dBConditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
			this._conditionList = dBConditionList;
			return this.InsertOrUpdateBase();
		}
	}
}
