/*
 * Maps rows of the APPLICATION_COUNSELING_STATUS table to and from MApplicationCounselingStatus
 * objects through the NormalDAOBase base class. The constructor sets the table name and the column
 * definition list. Each public method then replaces the instance's _conditionList with
 * column/value pairs taken from its arguments and calls a base operation that takes no arguments,
 * so the list has to be set just before that call. Select and Delete pass only BUSINESS_TYPE and
 * STATUS, the two columns flagged true in the definitions. Update, Insert and InsertOrUpdate pass
 * every column the model carries.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    public class ApplicationCounselingStatusDAO : NormalDAOBase<MApplicationCounselingStatus>
    {
        private const string TABLE = "APPLICATION_COUNSELING_STATUS";
        /// <summary>
        /// These public constants repeat names that DefineParamList spells as string literals, so
        /// renaming a column means changing both places.
        /// </summary>
        public const string BUSINESS_TYPE = "BUSINESS_TYPE";
        public const string STATUS = "STATUS";
        public const string NAME = "NAME";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// The static DefineParamList is initialized before any instance constructor runs, so it is
        /// already filled here even though it is declared at the end of the class.
        /// </summary>
        public ApplicationCounselingStatusDAO(DBAccess dbAccess)
            : base(dbAccess)
        {
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// Filters on the two-column pair. When nothing matches, Rows.Count is 0 and null is
        /// returned, so callers must check for null. When several rows match, only the first row of
        /// the result table is converted.
        /// </summary>
        public MApplicationCounselingStatus Select(string businessType, string status)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(BUSINESS_TYPE, businessType),
            new DBCondition(STATUS, status),
            };

            var t = selectBase();

            MApplicationCounselingStatus obj = null;
            if (t.Rows.Count > 0)
            {
                obj = ConvDataRow<MApplicationCounselingStatus>(t.Rows[0]);
            }
            return obj;
        }

        /// <summary>
        /// Sends the eight model-backed columns, including ROW_VERSION. CREATE_DATE and UPDATE_DATE
        /// are defined in DefineParamList but are never set from the model by any method in this
        /// class.
        /// </summary>
        public int Update(MApplicationCounselingStatus row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(BUSINESS_TYPE, row.BusinessType),
            new DBCondition(STATUS, row.Status),
            new DBCondition(NAME, row.Name),
            new DBCondition(CREATE_USER_ID, row.CreateUserId),
            new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
            new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
            new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
            new DBCondition(ROW_VERSION, row.RowVersion),
            };
            return UpdateBase();
        }

        public int Insert(MApplicationCounselingStatus row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(BUSINESS_TYPE, row.BusinessType),
            new DBCondition(STATUS, row.Status),
            new DBCondition(NAME, row.Name),
            new DBCondition(CREATE_USER_ID, row.CreateUserId),
            new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
            new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
            new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
            new DBCondition(ROW_VERSION, row.RowVersion),
            };
            return InsertBase();
        }

        /// <summary>
        /// Only BUSINESS_TYPE and STATUS are passed. NAME, ROW_VERSION and the other fields of row
        /// are not handed to DeleteBase.
        /// </summary>
        public int Delete(MApplicationCounselingStatus row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(BUSINESS_TYPE, row.BusinessType),
            new DBCondition(STATUS, row.Status),
            };
            return DeleteBase();
        }

        /// <summary>
        /// Builds the same full list as Insert and Update. Whether a row is inserted or updated is
        /// left to InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(MApplicationCounselingStatus row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(BUSINESS_TYPE, row.BusinessType),
            new DBCondition(STATUS, row.Status),
            new DBCondition(NAME, row.Name),
            new DBCondition(CREATE_USER_ID, row.CreateUserId),
            new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
            new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
            new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
            new DBCondition(ROW_VERSION, row.RowVersion),
            };
            return InsertOrUpdateBase();
        }

        /// <summary>
        /// Each entry holds a column name, a DbType and a flag. The flag is true only for
        /// BUSINESS_TYPE and STATUS, the same pair that Select and Delete filter on. DBCondition
        /// carries no type, so within this class these entries are the only place a column's DbType
        /// is stated.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[] {
           new DBDefine("CREATE_DATE", DbType.DateTime2, false) ,
           new DBDefine("UPDATE_DATE", DbType.DateTime2, false) ,
           new DBDefine("BUSINESS_TYPE", DbType.String, true) ,
           new DBDefine("STATUS", DbType.String, true) ,
           new DBDefine("NAME", DbType.String, false) ,
           new DBDefine("CREATE_USER_ID", DbType.String, false) ,
           new DBDefine("CREATE_FUNCTION_ID", DbType.String, false) ,
           new DBDefine("UPDATE_USER_ID", DbType.String, false) ,
           new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false) ,
           new DBDefine("ROW_VERSION", DbType.Binary, false) ,
        });


    }
}
