/*
 * Maps rows of the TEMP_INGREDIENT_SUBSTANCE table to MTempIngredientSubstance objects through
 * NormalDAOBase. The constructor supplies the table name and a static column definition list, and
 * each method rebuilds the inherited _conditionList before calling one base operation. Unlike the
 * document and keyword DAOs, a row here is keyed by a single decimal ID column, which is what
 * Select and Delete filter on. ECTD_NUMBER, SEQUENCE_NUMBER and REVIEW_ID are plain data columns
 * in this table.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System.Data;
using System.Data.Common;
namespace lanvaRen.DB.DAO
{
	public class TempIngredientSubstanceDAO : NormalDAOBase<MTempIngredientSubstance>
	{
        #region Fields
        private const string TABLE = "TEMP_INGREDIENT_SUBSTANCE" ;
        public const string ID = "ID" ;
        public const string ECTD_NUMBER = "ECTD_NUMBER" ;
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER" ;
        public const string REVIEW_ID = "REVIEW_ID" ;
        public const string NAME = "NAME" ;
        public const string CODE = "CODE" ;
        public const string CODE_SYSTEM = "CODE_SYSTEM" ;
        public const string CREATE_USER_ID = "CREATE_USER_ID" ;
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID" ;
        public const string UPDATE_USER_ID = "UPDATE_USER_ID" ;
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID" ;
        public const string ROW_VERSION = "ROW_VERSION" ;
        #endregion
        #region ConstructorS
        /// <summary>
        /// ID is the only column flagged true, and the only one given a fourth argument, also true.
        /// CREATE_DATE and UPDATE_DATE are defined, but no method here adds a condition for them.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
			new DBDefine("CREATE_DATE", DbType.DateTime2, false),
			new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
			new DBDefine(ID, DbType.Decimal, true, true),
			new DBDefine(ECTD_NUMBER, DbType.String, false),
			new DBDefine(SEQUENCE_NUMBER, DbType.Decimal, false),
			new DBDefine(REVIEW_ID, DbType.String, false),
			new DBDefine(NAME, DbType.String, false),
			new DBDefine(CODE, DbType.String, false),
			new DBDefine(CODE_SYSTEM, DbType.String, false),
			new DBDefine(CREATE_USER_ID, DbType.String, false),
			new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(UPDATE_USER_ID, DbType.String, false),
			new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
			new DBDefine(ROW_VERSION, DbType.Binary, false)
		);

		/// <summary>
		/// Binds this instance to TEMP_INGREDIENT_SUBSTANCE and to the shared definition list
		/// before any operation can run.
		/// </summary>
		public TempIngredientSubstanceDAO(DBAccess dbAccess) : base(dbAccess)
		{
			base.TableName = TABLE;
			DefineList = DefineParamList;
		}
        #endregion

        #region Method
        /// <summary>
        /// Returns the row whose ID matches, or null when the result table is empty. For example,
        /// Select(5) adds one condition pairing ID with 5. If more than one row came back, only
        /// Rows[0] would be converted.
        /// </summary>
        public MTempIngredientSubstance Select(decimal? id)
        {
			// A fresh list, so no conditions from an earlier call on this instance leak into the
			// query.
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ID, id));

			DataTable result = selectBase();
			MTempIngredientSubstance tempIngredientSubstance = null;
			if (result.Rows.Count > 0) {
				tempIngredientSubstance = ConvDataRow<MTempIngredientSubstance>(result.Rows[0]);
			}

			return tempIngredientSubstance;
        }

		/// <summary>
		/// Sends ID plus every data column in one list and returns the count from UpdateBase. The
		/// ID entry sits in the same list as the values being written.
		/// </summary>
		public int Update(MTempIngredientSubstance row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ID, row.Id));
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(REVIEW_ID, row.ReviewId));
			_conditionList.Add(new DBCondition(NAME, row.Name));
			_conditionList.Add(new DBCondition(CODE, row.Code));
			_conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
			_conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			_conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			_conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			_conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			_conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			return UpdateBase();
		}
		
		/// <summary>
		/// Passes row.Id along with the other columns, so InsertBase receives whatever ID the
		/// caller set on the model.
		/// </summary>
		public int Insert(MTempIngredientSubstance row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ID, row.Id));
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(REVIEW_ID, row.ReviewId));
			_conditionList.Add(new DBCondition(NAME, row.Name));
			_conditionList.Add(new DBCondition(CODE, row.Code));
			_conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
			_conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
			_conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
			_conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
			_conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
			_conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

			return InsertBase();
		}

		/// <summary>
		/// Only row.Id is used; every other field of the row is ignored.
		/// </summary>
		public int Delete(MTempIngredientSubstance row)
		{
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ID, row.Id));

			return DeleteBase();
		}

        /// <summary>
        /// Builds the full list, identical to Insert and Update, and returns the count from
        /// InsertOrUpdateBase, which decides between the two.
        /// </summary>
        public int InsertOrUpdate(MTempIngredientSubstance row)
        {
			_conditionList = new DBConditionList();
			_conditionList.Add(new DBCondition(ID, row.Id));
			_conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
			_conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
			_conditionList.Add(new DBCondition(REVIEW_ID, row.ReviewId));
			_conditionList.Add(new DBCondition(NAME, row.Name));
			_conditionList.Add(new DBCondition(CODE, row.Code));
			_conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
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
