/*
 * Reads and writes rows of a table holding one string VALUE per string TYPE, working through the
 * shared DAO base. The constructor gives the base the table name and a static list of nine columns
 * with their DbTypes, where only TYPE has the true flag. Each method builds a new DBConditionList,
 * stores it in the inherited _conditionList field and then calls a parameterless base operation,
 * so the field must be set before the call. Select and Delete filter on TYPE alone, while Update,
 * Insert and InsertOrUpdate pass all seven row-backed columns.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// 定数管理テーブル
    /// </summary>
    public class ConstantManagementDAO : NormalDAOBase<MConstantManagement>
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private const string TABLE = "CONSTANT_MANAGEMENT";
        /// <summary>
        /// カラム名
        /// </summary>
        public const string TYPE = "TYPE";                       // 種別
        /// <summary>
        /// VALUE is String in the definition list and is written from row.Value without any
        /// conversion in this class.
        /// </summary>
        public const string VALUE = "VALUE";                      // 値
        public const string CREATE_USER_ID = "CREATE_USER_ID";           // 作成ユーザーID
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";       // 作成機能ID
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";           // 更新ユーザーID
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";       // 更新機能ID
        /// <summary>
        /// ROW_VERSION is Binary in the definition list and is passed on from row.RowVersion as the
        /// caller set it.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";               // 行バージョン

        /// <summary>
        /// DBアクセスデータ
        /// </summary>
        private static readonly DBDefineList DefineParamList =
            new DBDefineList(
                new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                new DBDefine(TYPE, DbType.String, true),
                new DBDefine(VALUE, DbType.String, false),
                new DBDefine(CREATE_USER_ID, DbType.String, false),
                new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
                new DBDefine(UPDATE_USER_ID, DbType.String, false),
                new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
                new DBDefine(ROW_VERSION, DbType.Binary, false)
            );

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConstantManagementDAO(DBAccess dbAccess) : base(dbAccess)
        {
            //テーブル名定義
            TableName = TABLE;
            //条件カラム定義セット
            DefineList = DefineParamList;
        }
        /// <summary>
        /// 定数管理の取得
        /// </summary>
        /// <returns>定数管理</returns>
        public MConstantManagement Select(string type)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // type is not checked for null or empty, and it becomes the only filter condition.
            cond.Add(new DBCondition(TYPE, type));
            // selectBase takes no arguments, so this field is how the TYPE condition reaches it;
            // it also replaces any list from an earlier call on this instance.
            _conditionList = cond;

            //SQLの実行
            DataTable tbl = selectBase();
            // Stays null when nothing matches, so callers get null instead of an exception.
            MConstantManagement data = null;
            // Only the first row is converted, and any further rows with the same TYPE are
            // dropped.
            if (tbl.Rows.Count > 0)
            {
                //１行目のデータを取得
                data = ConvDataRow<MConstantManagement>(tbl.Rows[0]);
            }
            return data;
        }


        /// <summary>
        /// 定数管理テープルを更新する。
        /// </summary>
        /// <param name="row">更新情報を設定したレコード</param>
        /// <returns>結果</returns>
        public int Update(MConstantManagement row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // A null row throws NullReferenceException here before any database call. The same
            // seven conditions appear in Insert and InsertOrUpdate, so a new column must be added
            // to all three and to the definition list.
            cond.Add(new DBCondition(TYPE, row.Type));
            cond.Add(new DBCondition(VALUE, row.Value));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            // CREATE_DATE and UPDATE_DATE are in the definition list, but this method gives them
            // no condition.
            _conditionList = cond;

            return UpdateBase();
        }


        /// <summary>
        /// 定数管理の追加
        /// </summary>
        /// <param name="row">追加情報を設定したレコード</param>
        /// <returns>insertの戻り値</returns>
        public int Insert(MConstantManagement row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Same seven conditions as Update; only the base call differs.
            cond.Add(new DBCondition(TYPE, row.Type));
            cond.Add(new DBCondition(VALUE, row.Value));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = cond;

            //定数管理の追加
            return InsertBase();
        }

        /// <summary>
        /// 定数管理テーブルの指定行の削除
        /// </summary>
        /// <param name="row">削除するレコード</param>
        /// <returns>変更行数を返却。</returns>
        public int Delete(MConstantManagement row)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // Only Type goes into the condition, so row.Value and RowVersion play no part in which
            // row is deleted.
            cond.Add(new DBCondition(TYPE, row.Type));
            _conditionList = cond;

            return DeleteBase();
        }

        /// <summary>
        /// 定数管理の更新
        /// </summary>
        /// <param name="row">更新情報を設定したレコード</param>
        /// <returns>結果</returns>
        public int InsertOrUpdate(MConstantManagement row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Same conditions again. The insert-or-update choice happens inside
            // InsertOrUpdateBase, not here.
            cond.Add(new DBCondition(TYPE, row.Type));
            cond.Add(new DBCondition(VALUE, row.Value));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = cond;

            //定数管理の更新
            return InsertOrUpdateBase();
        }
    }
}
