/*
 * Reads and writes rows of the SYSTEM_RECEPTION table as MSystemReception models, identified by
 * the pair ECTD_NUMBER and SYSTEM_RECEPTION_NUMBER. Each public method replaces the inherited
 * _conditionList with conditions built from its arguments and then calls a parameterless base
 * routine that has no other input, so the assignment must come first. Select and Delete pass both
 * key columns. Update, Insert and InsertOrUpdate also pass GW_COORDINATION_FLAG and the audit and
 * ROW_VERSION columns.
 */
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;
using System.Data;
namespace lanvaRen.DB.DAO
{
	public class SystemReceptionDAO : NormalDAOBase<MSystemReception>
	{
		/// <summary>
		/// Same name the constructor sets on TableName as a literal.
		/// </summary>
		private const string TABLE = "SYSTEM_RECEPTION";
		public const string ECTD_NUMBER = "ECTD_NUMBER";
		public const string SYSTEM_RECEPTION_NUMBER = "SYSTEM_RECEPTION_NUMBER";
		public const string GW_COORDINATION_FLAG = "GW_COORDINATION_FLAG";
		public const string CREATE_USER_ID = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION = "ROW_VERSION";
		/// <summary>
		/// ECTD_NUMBER and SYSTEM_RECEPTION_NUMBER are both flagged true, making a two-part key
		/// that Select and Delete always supply together.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
		{
			new DBDefine("CREATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine("ECTD_NUMBER", DbType.String, true),
			new DBDefine("SYSTEM_RECEPTION_NUMBER", DbType.String, true),
			new DBDefine("GW_COORDINATION_FLAG", DbType.Boolean, false, true),
			new DBDefine("CREATE_USER_ID", DbType.String, false),
			new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
			new DBDefine("UPDATE_USER_ID", DbType.String, false),
			new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
			new DBDefine("ROW_VERSION", DbType.Binary, false)
		});
		/// <summary>
		/// Assigns the table name and the shared static define list.
		/// </summary>
		public SystemReceptionDAO(DBAccess dbAccess) : base(dbAccess)
		{
			base.TableName = "SYSTEM_RECEPTION";
			this.DefineList = SystemReceptionDAO.DefineParamList;
		}
		/// <summary>
		/// Needs both key parts; each goes in as its own condition before selectBase runs.
		/// </summary>
		public MSystemReception Select(string ectdNumber, string systemReceptionNumber)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("ECTD_NUMBER", ectdNumber));
			dBConditionList.Add(new DBCondition("SYSTEM_RECEPTION_NUMBER", systemReceptionNumber));
			this._conditionList = dBConditionList;
			DataTable dataTable = this.selectBase();
			MSystemReception result = null;
			// Gives null when nothing matches, and otherwise converts only the first returned row.
			if (dataTable.Rows.Count > 0)
			{
				result = this.ConvDataRow<MSystemReception>(dataTable.Rows[0]);
			}
			return result;
		}
		/// <summary>
		/// Sends eight conditions: both key parts, the Boolean GW_COORDINATION_FLAG, four user and
		/// function IDs, and ROW_VERSION.
		/// </summary>
		public int Update(MSystemReception row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("ECTD_NUMBER", row.EctdNumber));
			dBConditionList.Add(new DBCondition("SYSTEM_RECEPTION_NUMBER", row.SystemReceptionNumber));
			dBConditionList.Add(new DBCondition("GW_COORDINATION_FLAG", row.GwCoordinationFlag));
			dBConditionList.Add(new DBCondition("CREATE_USER_ID", row.CreateUserId));
			dBConditionList.Add(new DBCondition("CREATE_FUNCTION_ID", row.CreateFunctionId));
			dBConditionList.Add(new DBCondition("UPDATE_USER_ID", row.UpdateUserId));
			dBConditionList.Add(new DBCondition("UPDATE_FUNCTION_ID", row.UpdateFunctionId));
			dBConditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
			this._conditionList = dBConditionList;
			return this.UpdateBase();
		}
		/// <summary>
		/// Uses the same eight conditions as Update and InsertOrUpdate and differs only in calling
		/// InsertBase.
		/// </summary>
		public int Insert(MSystemReception row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("ECTD_NUMBER", row.EctdNumber));
			dBConditionList.Add(new DBCondition("SYSTEM_RECEPTION_NUMBER", row.SystemReceptionNumber));
			dBConditionList.Add(new DBCondition("GW_COORDINATION_FLAG", row.GwCoordinationFlag));
			dBConditionList.Add(new DBCondition("CREATE_USER_ID", row.CreateUserId));
			dBConditionList.Add(new DBCondition("CREATE_FUNCTION_ID", row.CreateFunctionId));
			dBConditionList.Add(new DBCondition("UPDATE_USER_ID", row.UpdateUserId));
			dBConditionList.Add(new DBCondition("UPDATE_FUNCTION_ID", row.UpdateFunctionId));
			dBConditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
			this._conditionList = dBConditionList;
			return this.InsertBase();
		}
		/// <summary>
		/// Both key parts are required, so a row with the right EctdNumber but a different
		/// SystemReceptionNumber targets a different record; all other fields are ignored.
		/// </summary>
		public int Delete(MSystemReception row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("ECTD_NUMBER", row.EctdNumber));
			dBConditionList.Add(new DBCondition("SYSTEM_RECEPTION_NUMBER", row.SystemReceptionNumber));
			this._conditionList = dBConditionList;
			return this.DeleteBase();
		}
		/// <summary>
		/// Builds the same list as Insert and Update and sends it to InsertOrUpdateBase.
		/// </summary>
		public int InsertOrUpdate(MSystemReception row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("ECTD_NUMBER", row.EctdNumber));
			dBConditionList.Add(new DBCondition("SYSTEM_RECEPTION_NUMBER", row.SystemReceptionNumber));
			dBConditionList.Add(new DBCondition("GW_COORDINATION_FLAG", row.GwCoordinationFlag));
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
