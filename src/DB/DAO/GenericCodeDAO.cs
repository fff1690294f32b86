/*
 * Maps the GENERIC_CODE table to the MGenericCode model, keyed by CODE_ID and CODE_VALUE, and adds
 * one hand-written query. The standard operations build a DBConditionList from their input, store
 * it in the inherited _conditionList field, and then call the matching argument-free base routine.
 * That assignment must therefore precede the call, and each call replaces the previous list.
 * SelectGenericList does not use that field at all: it sends a fixed SQL string through
 * CreateDbCommand and the DbCommand overload of Select, then copies two columns of each result row
 * into new models by hand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Extend.DataTable;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// CODE_ID and CODE_VALUE are the only columns defined without the trailing false flag, and
    /// they are the only conditions Select and Delete send. CREATE_DATE and UPDATE_DATE are defined
    /// but get no name constant and no condition.
    /// </summary>
    public class GenericCodeDAO : NormalDAOBase<MGenericCode>
    {
        // テーブル名
        private const string TABLE = "GENERIC_CODE";

        //フィールド名定義

        public const string CODE_ID = "CODE_ID";

        public const string CODE_VALUE = "CODE_VALUE";

        /// <summary>
        /// SelectGenericList also uses this constant to read the name column from its raw query
        /// result, so it must match the column name written in that SQL.
        /// </summary>
        public const string CODE_NAME = "CODE_NAME";

        public const string CODE_ABBREVIATION = "CODE_ABBREVIATION";

        /// <summary>
        /// SORT_ORDER is defined as DbType.Decimal, and the raw query in SelectGenericList orders
        /// its rows by this column in ascending order.
        /// </summary>
        public const string SORT_ORDER = "SORT_ORDER";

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
                        new DBDefine("CODE_VALUE", DbType.String),
                        new DBDefine("CODE_NAME", DbType.String, false),
                        new DBDefine("CODE_ABBREVIATION", DbType.String, false),
                        new DBDefine("SORT_ORDER", DbType.Decimal, false),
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
        public GenericCodeDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // The base routines use TableName and DefineList, so these are set before any
            // operation; DefineList is the static array shared by every instance.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #region Select ***

        /// <summary>
        /// シングル検索
        /// </summary>
        /// <param name="CodeId"></param>
        /// <param name="CodeValue"></param>
        /// <returns></returns>
        public MGenericCode Select(string codeId, string codeValue)
        {
            // キーをセット
            DBConditionList dbConditionList = new DBConditionList();
            // Both key parts are added even when null, so this method cannot look up rows by
            // CODE_ID alone.
            dbConditionList.Add(new DBCondition(CODE_ID, codeId));
            dbConditionList.Add(new DBCondition(CODE_VALUE, codeValue));
            _conditionList = dbConditionList;
            // 検索
            DataTable dataTable = selectBase();

            // 戻り値作成
            MGenericCode mGenericCode = null;
            // No match gives null. If several rows match, only the first is converted; for
            // example, three rows give the model built from Rows[0].
            if (dataTable.Rows.Count > 0)
            {
                mGenericCode = ConvDataRow<MGenericCode>(dataTable.Rows[0]);
            }

            return mGenericCode;
        }

        #endregion

        #region Update ***

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="MGenericCode"></param>
        /// <returns></returns>
        public int Update(MGenericCode row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // All ten named columns are sent, keys first. Insert and InsertOrUpdate build the
            // identical list, so a new column must be added in all three places as well as in
            // DefineParamList.
            dbConditionList.Add(new DBCondition(CODE_ID, row.CodeId));
            dbConditionList.Add(new DBCondition(CODE_VALUE, row.CodeValue));
            dbConditionList.Add(new DBCondition(CODE_NAME, row.CodeName));
            dbConditionList.Add(new DBCondition(CODE_ABBREVIATION, row.CodeAbbreviation));
            dbConditionList.Add(new DBCondition(SORT_ORDER, row.SortOrder));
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
        /// <param name="MGenericCode"></param>
        /// <returns></returns>
        public int Insert(MGenericCode row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // The list is the same as in Update; only the base routine called differs.
            dbConditionList.Add(new DBCondition(CODE_ID, row.CodeId));
            dbConditionList.Add(new DBCondition(CODE_VALUE, row.CodeValue));
            dbConditionList.Add(new DBCondition(CODE_NAME, row.CodeName));
            dbConditionList.Add(new DBCondition(CODE_ABBREVIATION, row.CodeAbbreviation));
            dbConditionList.Add(new DBCondition(SORT_ORDER, row.SortOrder));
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
        /// <param name="MGenericCode"></param>
        /// <returns></returns>
        public int Delete(MGenericCode row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // Only the two key columns are sent, so other properties of row are ignored. A null
            // row throws when CodeId is read.
            dbConditionList.Add(new DBCondition(CODE_ID, row.CodeId));
            dbConditionList.Add(new DBCondition(CODE_VALUE, row.CodeValue));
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
        /// <param name="MGenericCode"></param>
        /// <returns></returns>
        public int InsertOrUpdate(MGenericCode row)
        {
            // 引数からパラメータをセット
            DBConditionList dbConditionList = new DBConditionList();
            // InsertOrUpdateBase decides between inserting and updating, and the int it returns is
            // passed back unchanged.
            dbConditionList.Add(new DBCondition(CODE_ID, row.CodeId));
            dbConditionList.Add(new DBCondition(CODE_VALUE, row.CodeValue));
            dbConditionList.Add(new DBCondition(CODE_NAME, row.CodeName));
            dbConditionList.Add(new DBCondition(CODE_ABBREVIATION, row.CodeAbbreviation));
            dbConditionList.Add(new DBCondition(SORT_ORDER, row.SortOrder));
            dbConditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            dbConditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            dbConditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            dbConditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            dbConditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = dbConditionList;
            return InsertOrUpdateBase();
        }

        #endregion

        /// <summary>
        /// 府令5号コードマスタから取得
        /// </summary>
        /// <returns></returns>
        public List<MGenericCode> SelectGenericList()
        {
            // The query is literal text with no parameters. It filters on a fixed CODE_ID and on
            // DEL_FLG = 0, and it reads HNYO_ZKS1, a column that, like DEL_FLG, is not in
            // DefineParamList. It never sets _conditionList.
            string sql = @"SELECT HNYO_ZKS1
                              , CODE_NAME
                        FROM GENERIC_CODE
                        WHERE CODE_ID = 'CESS0023'
                          AND DEL_FLG = 0
                        ORDER BY SORT_ORDER ASC";

            // DB接続
            DbCommand command = CreateDbCommand(sql);

            // 検索
            DataTable dt = Select(command);

            // An empty result returns null, not an empty list, so callers must check for null
            // before iterating.
            if (dt.Rows.Count > 0)
            {
                List<MGenericCode> genericList = new List<MGenericCode>();
                // Rows are copied in the order the query returns them, which is SORT_ORDER
                // ascending; for example, rows with sort orders 1, 2 and 3 become list items 0, 1
                // and 2.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Only CodeValue and CodeName are filled, and the other properties are left as
                    // the constructor set them. CodeValue takes HNYO_ZKS1, not the CODE_VALUE
                    // column, and both reads go through the GetColumnRawValueEx extension on
                    // DataRow.
                    MGenericCode info = new MGenericCode();

                    // 法令別名コード（令）
                    info.CodeValue = dt.Rows[i].GetColumnRawValueEx("HNYO_ZKS1");
                    // コード名称
                    info.CodeName = dt.Rows[i].GetColumnRawValueEx(CODE_NAME);

                    genericList.Add(info);
                }
                return genericList;
            }
            return null;
        }

    }

}
