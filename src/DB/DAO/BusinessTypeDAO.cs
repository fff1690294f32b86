/*
 * Maps the BUSINESS_TYPE table, keyed by its TYPE column, to and from MBusinessType through
 * NormalDAOBase. The constructor sets the table name and the static column definitions. Each
 * public method overwrites the shared _conditionList field and then calls the matching base
 * operation. Select and Delete send only TYPE, while Update, Insert and InsertOrUpdate send all
 * seven model-backed columns.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    public class BusinessTypeDAO : NormalDAOBase<MBusinessType>
    {
        private const string TABLE = "BUSINESS_TYPE";
        /// <summary>
        /// These constants repeat the literal column names in DefineParamList, so the two must be
        /// kept in step.
        /// </summary>
        public const string TYPE = "TYPE";
        public const string NAME = "NAME";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// The static definition list is initialized before this constructor assigns it, regardless
        /// of where it is declared in the class.
        /// </summary>
        public BusinessTypeDAO(DBAccess dbAccess)
            : base(dbAccess)
        {
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// Returns null when no row has the given type. If more than one row comes back, only the
        /// first row of the result table is converted.
        /// </summary>
        public MBusinessType Select(string type)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(TYPE, type),
            };

            var t = selectBase();

            MBusinessType obj = null;
            if (t.Rows.Count > 0)
            {
                obj = ConvDataRow<MBusinessType>(t.Rows[0]);
            }
            return obj;
        }

        /// <summary>
        /// Passes the seven model-backed columns, including ROW_VERSION. CREATE_DATE and
        /// UPDATE_DATE appear only in the definitions and are never set from the model here.
        /// </summary>
        public int Update(MBusinessType row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(TYPE, row.Type),
            new DBCondition(NAME, row.Name),
            new DBCondition(CREATE_USER_ID, row.CreateUserId),
            new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId),
            new DBCondition(UPDATE_USER_ID, row.UpdateUserId),
            new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId),
            new DBCondition(ROW_VERSION, row.RowVersion),
            };
            return UpdateBase();
        }

        public int Insert(MBusinessType row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(TYPE, row.Type),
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
        /// Only TYPE is passed. NAME and ROW_VERSION on row are not given to DeleteBase.
        /// </summary>
        public int Delete(MBusinessType row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(TYPE, row.Type),
            };
            return DeleteBase();
        }

        /// <summary>
        /// Sends the same list as Insert and Update. Whether a row is inserted or updated is left
        /// to InsertOrUpdateBase.
        /// </summary>
        public int InsertOrUpdate(MBusinessType row)
        {
            _conditionList = new DBConditionList()
            {
                new DBCondition(TYPE, row.Type),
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
        /// TYPE is the only entry flagged true, the same column that Select and Delete filter on.
        /// ROW_VERSION is declared Binary.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[] {
           new DBDefine("CREATE_DATE", DbType.DateTime2, false) ,
           new DBDefine("UPDATE_DATE", DbType.DateTime2, false) ,
           new DBDefine("TYPE", DbType.String, true) ,
           new DBDefine("NAME", DbType.String, false) ,
           new DBDefine("CREATE_USER_ID", DbType.String, false) ,
           new DBDefine("CREATE_FUNCTION_ID", DbType.String, false) ,
           new DBDefine("UPDATE_USER_ID", DbType.String, false) ,
           new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false) ,
           new DBDefine("ROW_VERSION", DbType.Binary, false) ,
        });


    }
}
