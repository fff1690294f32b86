/*
 * Maps rows of the CV_CODE table, which are identified by a CV_ID together with a CODE_VALUE, to
 * MCvCode objects. The constructor gives NormalDAOBase the table name and a shared column
 * definition list. Each public method then builds a DBConditionList, stores it in the inherited
 * _conditionList field and calls the matching base operation. That field is the only state passed
 * from this class to the base. The methods differ only in which columns they put into the list and
 * which base method they call.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System.Data;


namespace lanvaRen.DB.DAO
{
	public class CvCodeDAO : NormalDAOBase<MCvCode>
	{
		private const string TABLE = "CV_CODE";

		/// <summary>
		/// The column names are public constants so that callers, the definition list and every
		/// condition list use the same strings.
		/// </summary>
		public const string CV_ID = "CV_ID";
		public const string CODE_VALUE = "CODE_VALUE";
		public const string KEYWORD_TYPE_2 = "KEYWORD_TYPE_2";
		public const string DISPLAY_NAME = "DISPLAY_NAME";
		public const string DISPLAY_NAME_EN = "DISPLAY_NAME_EN";
		public const string DISPLAY_NAME_JP = "DISPLAY_NAME_JP";
		public const string CREATE_USER_ID = "CREATE_USER_ID";
		public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
		public const string UPDATE_USER_ID = "UPDATE_USER_ID";
		public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
		public const string ROW_VERSION = "ROW_VERSION";


		public CvCodeDAO(DBAccess dbAccess) : base(dbAccess)
		{
			// DefineParamList is a static field, so it is initialised before any constructor runs
			// and all instances share that one list.
			TableName = TABLE;
			DefineList = DefineParamList;
		}


		/// <summary>
		/// CV_ID and CODE_VALUE are the only entries flagged true, and they are the same two
		/// columns that Select and Delete send as their only conditions. CREATE_DATE and
		/// UPDATE_DATE are defined here, but no method in this class supplies a value for them.
		/// </summary>
		private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
		{
			new DBDefine("CREATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine(CV_ID, DbType.Decimal, true),
			new DBDefine(CODE_VALUE, DbType.String, true),
			new DBDefine(KEYWORD_TYPE_2, DbType.String, false),
			new DBDefine(DISPLAY_NAME, DbType.String, false),
			new DBDefine(DISPLAY_NAME_EN, DbType.String, false),
			new DBDefine(DISPLAY_NAME_JP, DbType.String, false),
			new DBDefine(CREATE_USER_ID, DbType.String, false),
			new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(UPDATE_USER_ID, DbType.String, false),
			new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(ROW_VERSION, DbType.Binary, false)
		});


		public MCvCode Select(decimal? cvId,string codeValue)
		{
			// Both arguments are added even when they are null. CV_ID is defined as Decimal, which
			// matches the decimal? parameter.
			DBConditionList listParam = new DBConditionList();
			listParam.Add(new DBCondition(CV_ID, cvId ));
			listParam.Add(new DBCondition(CODE_VALUE, codeValue ));


			// This assignment replaces any list left by an earlier call on this instance, so it
			// must come before selectBase.
			_conditionList = listParam;

			DataTable returnData = selectBase();

			MCvCode retMCvCode = null;
			// Only the first row is converted. For example, Select(1, "X") with no matching row
			// returns null, and if several rows come back, every row after the first is ignored.
			if (returnData.Rows.Count > 0)
			{
				retMCvCode = ConvDataRow<MCvCode>(returnData.Rows[0]);
			}
			return retMCvCode;

		}


		public int Update(MCvCode row)
		{
			// Sends all eleven columns, including both key columns and ROW_VERSION, and each value
			// is forwarded exactly as the row holds it.
			DBConditionList listParam = new DBConditionList();
			listParam.Add(new DBCondition(CV_ID, row.CvId));
			listParam.Add(new DBCondition(CODE_VALUE, row.CodeValue));
			listParam.Add(new DBCondition(KEYWORD_TYPE_2, row.KeywordType2));
			listParam.Add(new DBCondition(DISPLAY_NAME, row.DisplayName));
			listParam.Add(new DBCondition(DISPLAY_NAME_EN, row.DisplayNameEn));
			listParam.Add(new DBCondition(DISPLAY_NAME_JP, row.DisplayNameJp));
			listParam.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			listParam.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			listParam.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			listParam.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			listParam.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			this._conditionList = listParam;
			return UpdateBase();
		}


		public int Insert(MCvCode row)
		{
			// Builds the same eleven-entry list as Update and InsertOrUpdate; only the base call
			// differs. A new column therefore has to be added to all three lists and to
			// DefineParamList.
			DBConditionList listParam = new DBConditionList();
			listParam.Add(new DBCondition(CV_ID, row.CvId));
			listParam.Add(new DBCondition(CODE_VALUE, row.CodeValue));
			listParam.Add(new DBCondition(KEYWORD_TYPE_2, row.KeywordType2));
			listParam.Add(new DBCondition(DISPLAY_NAME, row.DisplayName));
			listParam.Add(new DBCondition(DISPLAY_NAME_EN, row.DisplayNameEn));
			listParam.Add(new DBCondition(DISPLAY_NAME_JP, row.DisplayNameJp));
			listParam.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			listParam.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			listParam.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			listParam.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			listParam.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			this._conditionList = listParam;
			return InsertBase();
		}


		public int Delete(MCvCode row)
		{
			// Sends only the two key columns. For a row with CvId 3 and CodeValue "01", the list
			// holds exactly those two conditions, and the row's other fields are ignored.
			DBConditionList listParam = new DBConditionList();
			listParam.Add(new DBCondition(CV_ID, row.CvId ));
			listParam.Add(new DBCondition(CODE_VALUE, row.CodeValue ));

			this._conditionList = listParam;
			return DeleteBase();
		}


		public int InsertOrUpdate(MCvCode row)
		{
			// Uses the same list as Insert, and InsertOrUpdateBase decides whether to insert or to
			// update.
			DBConditionList listParam = new DBConditionList();
			listParam.Add(new DBCondition(CV_ID, row.CvId));
			listParam.Add(new DBCondition(CODE_VALUE, row.CodeValue));
			listParam.Add(new DBCondition(KEYWORD_TYPE_2, row.KeywordType2));
			listParam.Add(new DBCondition(DISPLAY_NAME, row.DisplayName));
			listParam.Add(new DBCondition(DISPLAY_NAME_EN, row.DisplayNameEn));
			listParam.Add(new DBCondition(DISPLAY_NAME_JP, row.DisplayNameJp));
			listParam.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			listParam.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			listParam.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			listParam.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			listParam.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			this._conditionList = listParam;
			return InsertOrUpdateBase();
		}
	}
}
