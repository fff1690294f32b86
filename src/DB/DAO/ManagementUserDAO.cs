/*
 * Reads and writes MANAGEMENT_USER rows as MManagementUser objects: one lookup by user id, plus
 * insert, update, delete and insert-or-update. Each public method builds a fresh DBConditionList,
 * assigns it to the inherited _conditionList field and then calls the matching base operation with
 * no arguments, so that field is the only channel between this class and the base. A call
 * therefore overwrites whatever list the previous call left, and two calls running at once on one
 * instance would overwrite each other's list. The constructor fixes the table name and column
 * definitions that those base operations use.
 */
using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Model;
using System;
using System.Data; 

namespace lanvaRen.DB.DAO
{
	public class ManagementUserDAO : NormalDAOBase<MManagementUser>
	{
		/// <summary>
		/// Stays private because it is only handed to the base class; the public column constants
		/// below spell the same names as the entries in DefineParamList.
		/// </summary>
		private const string TABLE             = "MANAGEMENT_USER";
		public const string USER_ID          = "USER_ID";
		public const string USER_NAME          = "USER_NAME";
		public const string PASSWORD          = "PASSWORD";
		public const string PASSWORD_SETTING_DATE          = "PASSWORD_SETTING_DATE";
		public const string ERROR_TIMES          = "ERROR_TIMES";
		public const string FULL_NAME          = "FULL_NAME";
		public const string AFFILIATION          = "AFFILIATION";
		public const string REMARKS          = "REMARKS";
		public const string CREATE_USER_ID          = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID          = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID          = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID          = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION          = "ROW_VERSION";

		/// <summary>
		/// Static, so every instance shares one definition list. The third argument is true only
		/// for USER_ID, the column Select and Delete filter on. CREATE_DATE and UPDATE_DATE are
		/// defined here but have no constant, and no method below supplies a value for them.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(
			new DBDefine[] {
				new DBDefine("CREATE_DATE", DbType.DateTime2, false),
				new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
				new DBDefine("USER_ID", DbType.String, true),
				new DBDefine("USER_NAME", DbType.String, false),
				new DBDefine("PASSWORD", DbType.Binary, false),
				new DBDefine("PASSWORD_SETTING_DATE", DbType.DateTime2, false),
				new DBDefine("ERROR_TIMES", DbType.Decimal, false),
				new DBDefine("FULL_NAME", DbType.String, false),
				new DBDefine("AFFILIATION", DbType.String, false),
				new DBDefine("REMARKS", DbType.String, false),
				new DBDefine("CREATE_USER_ID", DbType.String, false),
				new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
				new DBDefine("UPDATE_USER_ID", DbType.String, false),
				new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
				new DBDefine("ROW_VERSION", DbType.Binary, false),
			});

		/// <summary>
		/// Sets TableName and DefineList once, so every later call on this instance works against
		/// MANAGEMENT_USER.
		/// </summary>
		public ManagementUserDAO(DBAccess dbAccess) : base(dbAccess)
		{
			this.TableName = TABLE;
			this.DefineList = DefineParamList;
		}

		/// <summary>
		/// Returns the first matching row, or null when none matches. The Japanese_CS_AS_KS_WS
		/// collation makes the match case-, accent-, kana- and width-sensitive, so "admin" does not
		/// find "Admin".
		/// </summary>
		public MManagementUser Select(string userId)
		{
			this._conditionList = new DBConditionList()
			{
				new DBCondition(USER_ID, Operator.Eq, userId, SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS),
			};

			DataTable dt = this.selectBase();
			MManagementUser row = null;
			if (dt.Rows.Count > 0)
			{
				row = ConvDataRow<MManagementUser>(dt.Rows[0]);
			}

			return row;
		}

		/// <summary>
		/// Puts all 13 mapped columns, USER_ID included, into the list and returns UpdateBase's int
		/// unchanged. Insert and InsertOrUpdate build the same 13 entries in the same order, so a
		/// new column has to be added to all three lists and to DefineParamList.
		/// </summary>
		public int Update(MManagementUser row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(USER_ID, row.UserId));
			setList.Add(new DBCondition(USER_NAME, row.UserName));
			setList.Add(new DBCondition(PASSWORD, row.Password));
			setList.Add(new DBCondition(PASSWORD_SETTING_DATE, row.PasswordSettingDate));
			setList.Add(new DBCondition(ERROR_TIMES, row.ErrorTimes));
			setList.Add(new DBCondition(FULL_NAME, row.FullName));
			setList.Add(new DBCondition(AFFILIATION, row.Affiliation));
			setList.Add(new DBCondition(REMARKS, row.Remarks));
			setList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			setList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			setList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			setList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			setList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			// UpdateBase takes no arguments, so this assignment has to come before the call.
			this._conditionList = setList;

			int ret = this.UpdateBase();

			return ret;
		}

		/// <summary>
		/// Sends the same 13 columns as Update, but through InsertBase, and returns its result.
		/// </summary>
		public int Insert(MManagementUser row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(USER_ID, row.UserId));
			setList.Add(new DBCondition(USER_NAME, row.UserName));
			setList.Add(new DBCondition(PASSWORD, row.Password));
			setList.Add(new DBCondition(PASSWORD_SETTING_DATE, row.PasswordSettingDate));
			setList.Add(new DBCondition(ERROR_TIMES, row.ErrorTimes));
			setList.Add(new DBCondition(FULL_NAME, row.FullName));
			setList.Add(new DBCondition(AFFILIATION, row.Affiliation));
			setList.Add(new DBCondition(REMARKS, row.Remarks));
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
		/// Only USER_ID goes into the list, so every other field of row is ignored here.
		/// </summary>
		public int Delete(MManagementUser row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(USER_ID, row.UserId));

			this._conditionList = setList;

			int ret = this.DeleteBase();

			return ret;
		}

		/// <summary>
		/// Same 13 entries as Insert and Update; InsertOrUpdateBase alone decides whether a new row
		/// is added or an existing one changed.
		/// </summary>
		public int InsertOrUpdate(MManagementUser row)
		{
			DBConditionList setList = new DBConditionList();
			setList.Add(new DBCondition(USER_ID, row.UserId));
			setList.Add(new DBCondition(USER_NAME, row.UserName));
			setList.Add(new DBCondition(PASSWORD, row.Password));
			setList.Add(new DBCondition(PASSWORD_SETTING_DATE, row.PasswordSettingDate));
			setList.Add(new DBCondition(ERROR_TIMES, row.ErrorTimes));
			setList.Add(new DBCondition(FULL_NAME, row.FullName));
			setList.Add(new DBCondition(AFFILIATION, row.Affiliation));
			setList.Add(new DBCondition(REMARKS, row.Remarks));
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
