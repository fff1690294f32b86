/*
 * Reads and writes TEMP_KEYWORD rows as MTempKeyword objects through NormalDAOBase. The
 * constructor gives the base the table name and a static column definition list, and every method
 * starts a fresh inherited _conditionList, fills it and calls one base operation. A row is
 * identified by five columns together: ECTD_NUMBER, SEQUENCE_NUMBER, CODE, CODE_SYSTEM and COU_ID.
 * These are the columns flagged true in the definitions and the ones Select and Delete use.
 * KEYWORD_TYPE, KEYWORD_DEFINITION_FLAG and the user and function id columns are data only.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System.Data;
using System.Data.Common;
namespace lanvaRen.DB.DAO
{
	public class TempKeywordDAO : NormalDAOBase<MTempKeyword>
	{
        #region Fields
        private const string TABLE = "TEMP_KEYWORD" ;
        public const string ECTD_NUMBER = "ECTD_NUMBER" ;
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER" ;
        public const string CODE = "CODE" ;
        public const string CODE_SYSTEM = "CODE_SYSTEM" ;
        public const string COU_ID = "COU_ID" ;
        public const string KEYWORD_TYPE = "KEYWORD_TYPE" ;
        /// <summary>
        /// Declared as a Decimal column in DefineParamList, not a string like KEYWORD_TYPE.
        /// </summary>
        public const string KEYWORD_DEFINITION_FLAG = "KEYWORD_DEFINITION_FLAG" ;
        public const string CREATE_USER_ID = "CREATE_USER_ID" ;
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID" ;
        public const string UPDATE_USER_ID = "UPDATE_USER_ID" ;
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID" ;
        public const string ROW_VERSION = "ROW_VERSION" ;
        #endregion
        #region ConstructorS
        /// <summary>
        /// Five columns carry true, the same five that form the key in Select and Delete.
        /// CREATE_DATE and UPDATE_DATE are defined, but no method here adds a condition for them.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
			new DBDefine("CREATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine(ECTD_NUMBER, DbType.String, true),
			new DBDefine(SEQUENCE_NUMBER, DbType.Decimal, true),
			new DBDefine(CODE, DbType.String, true),
			new DBDefine(CODE_SYSTEM, DbType.String, true),
			new DBDefine(COU_ID, DbType.String, true),
			new DBDefine(KEYWORD_TYPE, DbType.String, false),
			new DBDefine(KEYWORD_DEFINITION_FLAG, DbType.Decimal, false),
			new DBDefine(CREATE_USER_ID, DbType.String, false),
			new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(UPDATE_USER_ID, DbType.String, false),
			new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(ROW_VERSION, DbType.Binary, false)
		);

		/// <summary>
		/// Fixes the table to TEMP_KEYWORD and assigns the static definitions, so all instances
		/// share one definition list.
		/// </summary>
		public TempKeywordDAO(DBAccess dbAccess) : base(dbAccess)
		{
			base.TableName = TABLE;
			DefineList = DefineParamList;
		}
        #endregion

        #region Method
        /// <summary>
        /// Adds all five key values as conditions, so a keyword differing from the arguments only
        /// in codeSystem or couId is not the one found. Returns null when the result table is
        /// empty, and otherwise only the first row.
        /// </summary>
        public MTempKeyword Select(string ectdNumber, decimal? sequenceNumber, string code, string codeSystem, string couId)
        {
			// Replacing the inherited list keeps conditions from an earlier call off this query.
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
			_conditionList.Add(new DBCondition(CODE, code));
			_conditionList.Add(new DBCondition(CODE_SYSTEM, codeSystem));
			_conditionList.Add(new DBCondition(COU_ID, couId));

			DataTable result = selectBase();
			MTempKeyword tempKeyword = null;
			// Prevents indexing Rows[0] on an empty table.
			if (result.Rows.Count > 0) {
				tempKeyword = ConvDataRow<MTempKeyword>(result.Rows[0]);
			}

			return tempKeyword;
        }

		/// <summary>
		/// Sends the five key columns followed by the data columns, the same list Insert and
		/// InsertOrUpdate build, and returns the count from UpdateBase.
		/// </summary>
		public int Update(MTempKeyword row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(CODE, row.Code));
			_conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
			_conditionList.Add(new DBCondition(COU_ID, row.CouId));
			_conditionList.Add(new DBCondition(KEYWORD_TYPE, row.KeywordType));
			_conditionList.Add(new DBCondition(KEYWORD_DEFINITION_FLAG, row.KeywordDefinitionFlag));
			_conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			_conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			_conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			_conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			_conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			return UpdateBase();
		}
		
		/// <summary>
		/// Builds the same full column list as Update and hands it to InsertBase. Select and Delete
		/// later reach this row only through all five key values.
		/// </summary>
		public int Insert(MTempKeyword row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(CODE, row.Code));
			_conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
			_conditionList.Add(new DBCondition(COU_ID, row.CouId));
			_conditionList.Add(new DBCondition(KEYWORD_TYPE, row.KeywordType));
			_conditionList.Add(new DBCondition(KEYWORD_DEFINITION_FLAG, row.KeywordDefinitionFlag));
			_conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			_conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			_conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			_conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			_conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			return InsertBase();
		}

		/// <summary>
		/// Uses only the five key columns, so KEYWORD_TYPE, KEYWORD_DEFINITION_FLAG and the user
		/// and function ids in row have no effect on what is deleted.
		/// </summary>
		public int Delete(MTempKeyword row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(CODE, row.Code));
			_conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
			_conditionList.Add(new DBCondition(COU_ID, row.CouId));

			return DeleteBase();
		}

        /// <summary>
        /// Builds the full column list again and returns the count from InsertOrUpdateBase, which
        /// chooses between insert and update.
        /// </summary>
        public int InsertOrUpdate(MTempKeyword row)
        {
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(CODE, row.Code));
			_conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
			_conditionList.Add(new DBCondition(COU_ID, row.CouId));
			_conditionList.Add(new DBCondition(KEYWORD_TYPE, row.KeywordType));
			_conditionList.Add(new DBCondition(KEYWORD_DEFINITION_FLAG, row.KeywordDefinitionFlag));
			_conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			_conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			_conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			_conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			_conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
			
			return InsertOrUpdateBase();
        }
        #endregion
    }
}
