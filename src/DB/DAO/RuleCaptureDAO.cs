/*
 * Reads and writes rows of the RULE_CAPTURE table as MRuleCapture models, keyed by the single
 * decimal column PKEY. Every public method first replaces the inherited _conditionList with a new
 * list built from its argument and then calls a parameterless base routine, so the list has to be
 * set before the call. Select and Delete pass PKEY alone. Update, Insert and InsertOrUpdate pass
 * the eight non-date columns.
 */
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;
using System.Data;
namespace lanvaRen.DB.DAO
{
	public class RuleCaptureDAO : NormalDAOBase<MRuleCapture>
	{
		/// <summary>
		/// Matches the literal the constructor assigns to TableName; keep the two in step.
		/// </summary>
		private const string TABLE = "RULE_CAPTURE";
		public const string PKEY = "PKEY";
		public const string VALIDATION_RULE_UPDATE_DATE = "VALIDATION_RULE_UPDATE_DATE";
		public const string UPDATE_PROCESSING_RESULT = "UPDATE_PROCESSING_RESULT";
		public const string CREATE_USER_ID = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION = "ROW_VERSION";
		/// <summary>
		/// PKEY is the only entry flagged true and the only column Select and Delete use. The list
		/// holds ten entries, but CREATE_DATE and UPDATE_DATE are never added to a condition list
		/// in this class.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
		{
			new DBDefine("CREATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine("PKEY", DbType.Decimal, true),
			new DBDefine("VALIDATION_RULE_UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_PROCESSING_RESULT", DbType.String, false),
			new DBDefine("CREATE_USER_ID", DbType.String, false),
			new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
			new DBDefine("UPDATE_USER_ID", DbType.String, false),
			new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
			new DBDefine("ROW_VERSION", DbType.Binary, false)
		});
		/// <summary>
		/// Sets the table name and attaches the static define list that all instances share.
		/// </summary>
		public RuleCaptureDAO(DBAccess dbAccess) : base(dbAccess)
		{
			base.TableName = "RULE_CAPTURE";
			this.DefineList = RuleCaptureDAO.DefineParamList;
		}
		/// <summary>
		/// Filters on PKEY alone and hands the condition to selectBase through _conditionList.
		/// </summary>
		public MRuleCapture Select(decimal? pkey)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("PKEY", pkey));
			this._conditionList = dBConditionList;
			DataTable dataTable = this.selectBase();
			MRuleCapture result = null;
			// Returns null when nothing matches; if several rows come back, only the first is
			// converted.
			if (dataTable.Rows.Count > 0)
			{
				result = this.ConvDataRow<MRuleCapture>(dataTable.Rows[0]);
			}
			return result;
		}
		/// <summary>
		/// Sends PKEY plus the seven other non-date columns, eight conditions in all, in
		/// define-list order.
		/// </summary>
		public int Update(MRuleCapture row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("PKEY", row.Pkey));
			dBConditionList.Add(new DBCondition("VALIDATION_RULE_UPDATE_DATE", row.ValidationRuleUpdateDate));
			dBConditionList.Add(new DBCondition("UPDATE_PROCESSING_RESULT", row.UpdateProcessingResult));
			dBConditionList.Add(new DBCondition("CREATE_USER_ID", row.CreateUserId));
			dBConditionList.Add(new DBCondition("CREATE_FUNCTION_ID", row.CreateFunctionId));
			dBConditionList.Add(new DBCondition("UPDATE_USER_ID", row.UpdateUserId));
			dBConditionList.Add(new DBCondition("UPDATE_FUNCTION_ID", row.UpdateFunctionId));
			dBConditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
			this._conditionList = dBConditionList;
			return this.UpdateBase();
		}
		/// <summary>
		/// Builds the same eight conditions as Update, so a column added to the table must be added
		/// here, in Update and in InsertOrUpdate.
		/// </summary>
		public int Insert(MRuleCapture row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("PKEY", row.Pkey));
			dBConditionList.Add(new DBCondition("VALIDATION_RULE_UPDATE_DATE", row.ValidationRuleUpdateDate));
			dBConditionList.Add(new DBCondition("UPDATE_PROCESSING_RESULT", row.UpdateProcessingResult));
			dBConditionList.Add(new DBCondition("CREATE_USER_ID", row.CreateUserId));
			dBConditionList.Add(new DBCondition("CREATE_FUNCTION_ID", row.CreateFunctionId));
			dBConditionList.Add(new DBCondition("UPDATE_USER_ID", row.UpdateUserId));
			dBConditionList.Add(new DBCondition("UPDATE_FUNCTION_ID", row.UpdateFunctionId));
			dBConditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
			this._conditionList = dBConditionList;
			return this.InsertBase();
		}
		/// <summary>
		/// Passes only row.Pkey, so the other properties of row have no effect.
		/// </summary>
		public int Delete(MRuleCapture row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("PKEY", row.Pkey));
			this._conditionList = dBConditionList;
			return this.DeleteBase();
		}
		/// <summary>
		/// Builds the same list as Insert and Update and calls InsertOrUpdateBase instead.
		/// </summary>
		public int InsertOrUpdate(MRuleCapture row)
		{
			DBConditionList dBConditionList = new DBConditionList();
			dBConditionList.Add(new DBCondition("PKEY", row.Pkey));
			dBConditionList.Add(new DBCondition("VALIDATION_RULE_UPDATE_DATE", row.ValidationRuleUpdateDate));
			dBConditionList.Add(new DBCondition("UPDATE_PROCESSING_RESULT", row.UpdateProcessingResult));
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
