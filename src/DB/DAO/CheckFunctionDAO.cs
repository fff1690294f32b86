/*
 * Maps rows of the CHECK_FUNCTION table to MCheckFunction objects and back, passing the work of
 * reading and writing to the NormalDAOBase methods. The constructor gives the base class the table
 * name and the column list. Each public method then replaces the shared _conditionList field with
 * the row's values and calls one base method. Because all methods share that one field, each call
 * overwrites the conditions left by the previous call.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO
{
    public class CheckFunctionDAO : NormalDAOBase<MCheckFunction>
    {
        #region 定数
        /// <summary>
        /// The table name is handed to the base class in the constructor and is not used anywhere
        /// else in this class.
        /// </summary>
        private const string TABLE = "CHECK_FUNCTION";

        /// <summary>
        /// These column names are public, so callers can refer to the same names that the condition
        /// lists below use.
        /// </summary>
        public const string CHECK_FUNCTION_ID = "CHECK_FUNCTION_ID";
        public const string NAME = "NAME";
        public const string CATEGORY = "CATEGORY";
        public const string CHECK_IMPLEMENTATION_CLASS = "CHECK_IMPLEMENTATION_CLASS";
        public const string PARAMETER = "PARAMETER";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";

        #endregion

        #region 静的情報
        /// <summary>
        /// The list is static, so every instance shares it. CHECK_FUNCTION_ID is the only entry
        /// whose third argument is true. CREATE_DATE and UPDATE_DATE have no constant of their own
        /// and appear in none of the condition lists below.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]
        {
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine(CHECK_FUNCTION_ID, DbType.String, true),
            new DBDefine(NAME, DbType.String, false),
            new DBDefine(CATEGORY, DbType.String, false),
            new DBDefine(CHECK_IMPLEMENTATION_CLASS, DbType.String, false),
            new DBDefine(PARAMETER, DbType.String, false),
            new DBDefine(CREATE_USER_ID, DbType.String, false),
            new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(UPDATE_USER_ID, DbType.String, false),
            new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(ROW_VERSION, DbType.Binary, false),
        });
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckFunctionDAO(DBAccess dbAccess): base(dbAccess){
            // Both values are set before any method can run, so the base calls below find the
            // table and column list already in place.
            TableName = TABLE;
            DefineList = DefineParamList;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 取得
        /// </summary>
        public MCheckFunction Select(String checkFunctionId)
        {
            // 条件
            _conditionList = new DBConditionList {
              {new DBCondition(CHECK_FUNCTION_ID, checkFunctionId)}
            };

            // selectBase runs with the single ID condition that was stored just above.
            DataTable dataTable = selectBase();

            MCheckFunction row = null;
            // When no row matches, the method returns null. When several rows match, only the
            // first row is converted and the rest are ignored.
            if(dataTable.Rows.Count > 0)
            {
                row = ConvDataRow<MCheckFunction>(dataTable.Rows[0]);
            }

            return row;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public int Update(MCheckFunction row)
        {
            // 条件
            _conditionList = new DBConditionList {
              {new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId)},
              {new DBCondition(NAME, row.Name)},
              {new DBCondition(CATEGORY, row.Category)},
              {new DBCondition(CHECK_IMPLEMENTATION_CLASS, row.CheckImplementationClass)},
              {new DBCondition(PARAMETER, row.Parameter)},
              {new DBCondition(CREATE_USER_ID, row.CreateUserId)},
              {new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId)},
              {new DBCondition(UPDATE_USER_ID, row.UpdateUserId)},
              {new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId)},
              {new DBCondition(ROW_VERSION, row.RowVersion)},
            };

            // The condition list carries the ID and all nine other mapped fields, ROW_VERSION
            // included. The count returned by UpdateBase is passed back to the caller unchanged.
            return UpdateBase();
        }

        /// <summary>
        /// 登録
        /// </summary>
        public int Insert(MCheckFunction row)
        {
            // 条件
            _conditionList = new DBConditionList {
              {new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId)},
              {new DBCondition(NAME, row.Name)},
              {new DBCondition(CATEGORY, row.Category)},
              {new DBCondition(CHECK_IMPLEMENTATION_CLASS, row.CheckImplementationClass)},
              {new DBCondition(PARAMETER, row.Parameter)},
              {new DBCondition(CREATE_USER_ID, row.CreateUserId)},
              {new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId)},
              {new DBCondition(UPDATE_USER_ID, row.UpdateUserId)},
              {new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId)},
              {new DBCondition(ROW_VERSION, row.RowVersion)},
            };

            // This uses the same ten fields as Update, so a change to the column set has to be
            // made in Update, Insert and InsertOrUpdate together.
            return InsertBase();
        }

        /// <summary>
        /// 削除
        /// </summary>
        public int Delete(MCheckFunction row)
        {
            // 条件
            _conditionList = new DBConditionList {
              {new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId)}
            };

            // Only the ID is given as a condition here, so none of the row's other values are
            // passed to DeleteBase.
            return DeleteBase();
        }

        /// <summary>
        /// 登録・更新
        /// </summary>
        public int InsertOrUpdate(MCheckFunction row)
        {
            // 条件
            _conditionList = new DBConditionList {
              {new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId)},
              {new DBCondition(NAME, row.Name)},
              {new DBCondition(CATEGORY, row.Category)},
              {new DBCondition(CHECK_IMPLEMENTATION_CLASS, row.CheckImplementationClass)},
              {new DBCondition(PARAMETER, row.Parameter)},
              {new DBCondition(CREATE_USER_ID, row.CreateUserId)},
              {new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId)},
              {new DBCondition(UPDATE_USER_ID, row.UpdateUserId)},
              {new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId)},
              {new DBCondition(ROW_VERSION, row.RowVersion)},
            };

            // This gets the same ten-field list as Insert and Update, and the choice between
            // inserting and updating is left to InsertOrUpdateBase.
            return InsertOrUpdateBase();
        }
        #endregion
    }
}
