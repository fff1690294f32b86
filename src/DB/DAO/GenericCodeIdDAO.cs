/*
 * Maps the GENERIC_CODE_ID table to the MGenericCodeId model, keyed by CODE_ID alone. Each public
 * method builds a DBConditionList from its input, stores it in the inherited _conditionList field,
 * and then calls the matching argument-free base routine. The assignment must therefore come
 * first, and every call replaces the list left by the one before. The constructor gives the base
 * the table name and the static column definitions those routines use.
 */
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// CODE_ID is the only column defined without the trailing false flag and the only condition
    /// Select and Delete send. CREATE_DATE and UPDATE_DATE are defined but have no name constant
    /// and are never sent.
    /// </summary>
    public class GenericCodeIdDAO : NormalDAOBase<MGenericCodeId>
    {
        // テーブル名
        private const string TABLE = "GENERIC_CODE_ID";

        //フィールド名定義

        public const string CODE_ID = "CODE_ID";

        public const string CODE_NAME = "CODE_NAME";

        /// <summary>
        /// MAX_DIGIT_NUMBER is defined as DbType.Decimal and is carried by Update, Insert and
        /// InsertOrUpdate; nothing in this class checks its value.
        /// </summary>
        public const string MAX_DIGIT_NUMBER = "MAX_DIGIT_NUMBER";

        public const string CREATE_USER_ID = "CREATE_USER_ID";

        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";

        public const string UPDATE_USER_ID = "UPDATE_USER_ID";

        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";

        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>カラムリスト</summary>
        private static readonly DBDefineList DefineParamList =
            new DBDefineList(new DBDefine[]
                    {
                        new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                        new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                        new DBDefine("CODE_ID", DbType.String),
                        new DBDefine("CODE_NAME", DbType.String, false),
                        new DBDefine("MAX_DIGIT_NUMBER", DbType.Decimal, false),
                        new DBDefine("CREATE_USER_ID", DbType.String, false),
                        new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
                        new DBDefine("UPDATE_USER_ID", DbType.String, false),
                        new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
                        new DBDefine("ROW_VERSION", DbType.Binary, false),
                    });

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DBAccess"></param>
        public GenericCodeIdDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Both settings are made before any operation can run, and DefineList points at one
            // static array shared by all instances.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #region Select ***

        /// <summary>
        /// シングル検索
        /// </summary>
        /// <param name="CodeId"></param>
        /// <returns></returns>
        public MGenericCodeId Select(string codeId)
        {
            // キーをセット
            DBConditionList dbConditionList = new DBConditionList();
            // A null codeId is still added as a condition; how it is matched is decided by the
            // base.
            dbConditionList.Add(new DBCondition(CODE_ID, codeId));
            _conditionList = dbConditionList;
            // 検索
            DataTable dataTable = selectBase();

            // 戻り値作成
            MGenericCodeId mGenericCodeId = null;
            // No match gives null. If several rows came back, only Rows[0] would be converted.
            if (dataTable.Rows.Count > 0)
            {
                mGenericCodeId = ConvDataRow<MGenericCodeId>(dataTable.Rows[0]);
            }

            return mGenericCodeId;
        }

        #endregion

        #region Update ***

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="MGenericCodeId"></param>
        /// <returns></returns>
        public int Update(MGenericCodeId row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // Eight named columns are sent, with the key first. Insert and InsertOrUpdate build
            // the identical list, so a new column must be added to all three and to
            // DefineParamList.
            dbConditionList.Add(new DBCondition(CODE_ID, row.CodeId));
            dbConditionList.Add(new DBCondition(CODE_NAME, row.CodeName));
            dbConditionList.Add(new DBCondition(MAX_DIGIT_NUMBER, row.MaxDigitNumber));
            dbConditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            dbConditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            dbConditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            dbConditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            dbConditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = dbConditionList;
            return UpdateBase();
        }

        #endregion

        #region Insert ***

        /// <summary>
        /// 挿入
        /// </summary>
        /// <param name="MGenericCodeId"></param>
        /// <returns></returns>
        public int Insert(MGenericCodeId row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // The eight-column list is the same as in Update; only the base routine called
            // differs.
            dbConditionList.Add(new DBCondition(CODE_ID, row.CodeId));
            dbConditionList.Add(new DBCondition(CODE_NAME, row.CodeName));
            dbConditionList.Add(new DBCondition(MAX_DIGIT_NUMBER, row.MaxDigitNumber));
            dbConditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            dbConditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            dbConditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            dbConditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            dbConditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = dbConditionList;
            return InsertBase();
        }

        #endregion

        #region Delete ***

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="MGenericCodeId"></param>
        /// <returns></returns>
        public int Delete(MGenericCodeId row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // Only CODE_ID is sent, so the rest of row is ignored. A null row throws when CodeId
            // is read.
            dbConditionList.Add(new DBCondition(CODE_ID, row.CodeId));
            _conditionList = dbConditionList;
            return DeleteBase();
        }

        #endregion

        #region InsertOrUpdate ***

        /// <summary>
        /// 挿入または更新
        /// </summary>
        /// <remarks>対象行が存在する場合は更新を、存在しない場合は挿入を実行する。
        /// 処理完了後に対象行を挿入または更新する時に作成/更新した
        /// 監視項目列に対する値とRowNoを属性に持つSystem.Data.DataRowを返す</remarks>
        /// <param name="MGenericCodeId"></param>
        /// <returns></returns>
        public int InsertOrUpdate(MGenericCodeId row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // InsertOrUpdateBase chooses between inserting and updating, and its int result is
            // returned unchanged.
            dbConditionList.Add(new DBCondition(CODE_ID, row.CodeId));
            dbConditionList.Add(new DBCondition(CODE_NAME, row.CodeName));
            dbConditionList.Add(new DBCondition(MAX_DIGIT_NUMBER, row.MaxDigitNumber));
            dbConditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            dbConditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            dbConditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            dbConditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            dbConditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = dbConditionList;
            return InsertOrUpdateBase();
        }

        #endregion
    }
}
