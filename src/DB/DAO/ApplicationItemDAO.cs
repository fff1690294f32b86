/*
 * Reads and writes APPLICATION_ITEM rows keyed by ECTD_NUMBER, converting them to and from
 * MApplicationItem through the base DAO. The constructor fixes the table name and the column
 * definition list. Each public method then replaces the instance's _conditionList with
 * column/value pairs and calls a base operation that takes no arguments. Select and Delete use
 * ECTD_NUMBER alone, the only column flagged true in the definitions. The three write methods pass
 * all fifteen model-backed columns in the same order.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    public class ApplicationItemDAO : NormalDAOBase<MApplicationItem>
    {
        private const string TABLE = "APPLICATION_ITEM";
        /// <summary>
        /// The column-name constants match the literals in DefineParamList, so renaming a column
        /// means changing both.
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string APPLICANT = "APPLICANT";
        public const string GENERAL_NAME = "GENERAL_NAME";
        public const string SALES_NAME = "SALES_NAME";
        public const string APPLICATION_CATEGORY = "APPLICATION_CATEGORY";
        public const string SHINKI_ICHIHEN = "SHINKI_ICHIHEN";
        public const string ORIGINAL_REFERENCE = "ORIGINAL_REFERENCE";
        public const string APPLICATION_EXPECTED_DATE = "APPLICATION_EXPECTED_DATE";
        public const string APPLICATION_RECEPTION_DATE = "APPLICATION_RECEPTION_DATE";
        public const string TEAM_ID = "TEAM_ID";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// DefineParamList is a static field, so it is populated before this constructor runs even
        /// though it is declared later in the class.
        /// </summary>
        public ApplicationItemDAO(DBAccess dbAccess)
            : base(dbAccess)
        {
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// The whole list is replaced rather than added to, so conditions left by an earlier call
        /// on this instance do not carry over. For example, an eCTD number with no stored row gives
        /// an empty table, Rows.Count 0, and a null result. If several rows come back, only the
        /// first is converted.
        /// </summary>
        public MApplicationItem Select(string ectdNumber)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(ECTD_NUMBER, ectdNumber),
            };

            var t = selectBase();

            MApplicationItem obj = null;
            if (t.Rows.Count > 0)
            {
                obj = ConvDataRow<MApplicationItem>(t.Rows[0]);
            }
            return obj;
        }

        /// <summary>
        /// APPLICATION_EXPECTED_DATE and APPLICATION_RECEPTION_DATE are declared as DateTime2 in
        /// DefineParamList, and TEAM_ID is declared as Decimal. The model values are passed through
        /// untouched, with no conversion here.
        /// </summary>
        public int Update(MApplicationItem row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(ECTD_NUMBER, row.EctdNumber),
            new DBCondition(APPLICANT, row.Applicant),
            new DBCondition(GENERAL_NAME, row.GeneralName),
            new DBCondition(SALES_NAME, row.SalesName),
            new DBCondition(APPLICATION_CATEGORY, row.ApplicationCategory),
            new DBCondition(SHINKI_ICHIHEN, row.ShinkiIchihen),
            new DBCondition(ORIGINAL_REFERENCE, row.OriginalReference),
            new DBCondition(APPLICATION_EXPECTED_DATE, row.ApplicationExpectedDate),
            new DBCondition(APPLICATION_RECEPTION_DATE, row.ApplicationReceptionDate),
            new DBCondition(TEAM_ID, row.TeamId),
            new DBCondition(CREATE_USER_ID, row.CreateUserId),
            new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
            new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
            new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
            new DBCondition(ROW_VERSION, row.RowVersion),
            };
            return UpdateBase();
        }

        /// <summary>
        /// Uses the same fifteen columns and order as Update. CREATE_DATE and UPDATE_DATE are not
        /// included, so this class never supplies values for them.
        /// </summary>
        public int Insert(MApplicationItem row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(ECTD_NUMBER, row.EctdNumber),
            new DBCondition(APPLICANT, row.Applicant),
            new DBCondition(GENERAL_NAME, row.GeneralName),
            new DBCondition(SALES_NAME, row.SalesName),
            new DBCondition(APPLICATION_CATEGORY, row.ApplicationCategory),
            new DBCondition(SHINKI_ICHIHEN, row.ShinkiIchihen),
            new DBCondition(ORIGINAL_REFERENCE, row.OriginalReference),
            new DBCondition(APPLICATION_EXPECTED_DATE, row.ApplicationExpectedDate),
            new DBCondition(APPLICATION_RECEPTION_DATE, row.ApplicationReceptionDate),
            new DBCondition(TEAM_ID, row.TeamId),
            new DBCondition(CREATE_USER_ID, row.CreateUserId),
            new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
            new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
            new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
            new DBCondition(ROW_VERSION, row.RowVersion),
            };
            return InsertBase();
        }

        /// <summary>
        /// Only ECTD_NUMBER is passed. ROW_VERSION and the rest of row's fields are not given to
        /// DeleteBase.
        /// </summary>
        public int Delete(MApplicationItem row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(ECTD_NUMBER, row.EctdNumber),
            };
            return DeleteBase();
        }

        /// <summary>
        /// Builds the same list as Insert and Update. Whether a row is inserted or updated is left
        /// to InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(MApplicationItem row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(ECTD_NUMBER, row.EctdNumber),
            new DBCondition(APPLICANT, row.Applicant),
            new DBCondition(GENERAL_NAME, row.GeneralName),
            new DBCondition(SALES_NAME, row.SalesName),
            new DBCondition(APPLICATION_CATEGORY, row.ApplicationCategory),
            new DBCondition(SHINKI_ICHIHEN, row.ShinkiIchihen),
            new DBCondition(ORIGINAL_REFERENCE, row.OriginalReference),
            new DBCondition(APPLICATION_EXPECTED_DATE, row.ApplicationExpectedDate),
            new DBCondition(APPLICATION_RECEPTION_DATE, row.ApplicationReceptionDate),
            new DBCondition(TEAM_ID, row.TeamId),
            new DBCondition(CREATE_USER_ID, row.CreateUserId),
            new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
            new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
            new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
            new DBCondition(ROW_VERSION, row.RowVersion),
            };
            return InsertOrUpdateBase();
        }

        /// <summary>
        /// There are seventeen definitions: the fifteen columns set by the write methods plus
        /// CREATE_DATE and UPDATE_DATE. Only ECTD_NUMBER is flagged true, matching the single
        /// column that Select and Delete filter on. ROW_VERSION is declared Binary.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[] {
           new DBDefine("CREATE_DATE", DbType.DateTime2, false) ,
           new DBDefine("UPDATE_DATE", DbType.DateTime2, false) ,
           new DBDefine("ECTD_NUMBER", DbType.String, true) ,
           new DBDefine("APPLICANT", DbType.String, false) ,
           new DBDefine("GENERAL_NAME", DbType.String, false) ,
           new DBDefine("SALES_NAME", DbType.String, false) ,
           new DBDefine("APPLICATION_CATEGORY", DbType.String, false) ,
           new DBDefine("SHINKI_ICHIHEN", DbType.String, false) ,
           new DBDefine("ORIGINAL_REFERENCE", DbType.String, false) ,
           new DBDefine("APPLICATION_EXPECTED_DATE", DbType.DateTime2, false) ,
           new DBDefine("APPLICATION_RECEPTION_DATE", DbType.DateTime2, false) ,
           new DBDefine("TEAM_ID", DbType.Decimal, false) ,
           new DBDefine("CREATE_USER_ID", DbType.String, false) ,
           new DBDefine("CREATE_FUNCTION_ID", DbType.String, false) ,
           new DBDefine("UPDATE_USER_ID", DbType.String, false) ,
           new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false) ,
           new DBDefine("ROW_VERSION", DbType.Binary, false) ,
        });


    }
}
