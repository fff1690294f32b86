/*
 * Reads and writes rows of a parameter-detail table identified by one ID string, working through
 * the shared DAO base. The constructor gives the base the table name and a static list of ten
 * columns and their DbTypes, with the true flag set only on COMMON_PARAMETER_ID. Each public
 * method fills a new DBConditionList from its input, stores it in the inherited _conditionList
 * field and then calls a parameterless base operation, so that assignment has to happen first.
 * Select and Delete use the ID alone, while Update, Insert and InsertOrUpdate send the same eight
 * columns taken from the row.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// 共通パラメータ詳細テーブル
    /// </summary>
    public class CommonParameterDetailDAO : NormalDAOBase<MCommonParameterDetail>
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private const string TABLE = "COMMON_PARAMETER_DETAIL";
        /// <summary>
        /// カラム名
        /// </summary> 
        public const string COMMON_PARAMETER_ID = "COMMON_PARAMETER_ID";     // 共通パラメータID
        /// <summary>
        /// PARAMETER_TYPE is Decimal in the definition list while PARAMETER_NAME is String. Both
        /// come straight from the row in the write methods and are never used in a Select or Delete
        /// condition.
        /// </summary>
        public const string PARAMETER_TYPE = "PARAMETER_TYPE";            // パラメータ種別
        public const string PARAMETER_NAME = "PARAMETER_NAME";            // パラメータ名
        public const string CREATE_USER_ID = "CREATE_USER_ID";            // 作成ユーザーID
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";        // 作成機能ID
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";            // 更新ユーザーID
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";        // 更新機能ID
        /// <summary>
        /// ROW_VERSION is Binary in the definition list and is copied from row.RowVersion exactly
        /// as the caller set it.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";                // 行バージョン

        /// <summary>
        /// DBアクセスデータ
        /// </summary>
        private static readonly DBDefineList DefineParamList =
            new DBDefineList(
                new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                new DBDefine(COMMON_PARAMETER_ID, DbType.String, true),
                new DBDefine(PARAMETER_TYPE, DbType.Decimal, false),
                new DBDefine(PARAMETER_NAME, DbType.String, false),
                new DBDefine(CREATE_USER_ID, DbType.String, false),
                new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
                new DBDefine(UPDATE_USER_ID, DbType.String, false),
                new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
                new DBDefine(ROW_VERSION, DbType.Binary, false)
            );

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommonParameterDetailDAO(DBAccess dbAccess) : base(dbAccess)
        {
            //テーブル名定義
            TableName = TABLE;
            //条件カラム定義セット
            DefineList = DefineParamList;
        }
        /// <summary>
        /// 共通パラメータ詳細の取得
        /// </summary>
        /// <returns>共通パラメータ詳細</returns>
        public MCommonParameterDetail Select(string commonParameterId)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // A null or empty commonParameterId is not rejected here; it is wrapped in the
            // condition as given.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, commonParameterId));
            // The parameterless selectBase gets its filter only through this field, which replaces
            // any list an earlier call left on the instance.
            _conditionList = cond;

            //SQLの実行
            DataTable tbl = selectBase();
            // Stays null when no row matches, so the caller receives null rather than an
            // exception.
            MCommonParameterDetail data = null;
            // Only the first row is converted, and any further matches for the same ID are
            // dropped.
            if (tbl.Rows.Count > 0)
            {
                //１行目のデータを取得
                data = ConvDataRow<MCommonParameterDetail>(tbl.Rows[0]);
            }
            return data;
        }


        /// <summary>
        /// 共通パラメータ詳細テープルを更新する。
        /// </summary>
        /// <param name="row">更新情報を設定したレコード</param>
        /// <returns>結果</returns>
        public int Update(MCommonParameterDetail row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // A null row throws NullReferenceException here before any database call. These eight
            // conditions are repeated in Insert and InsertOrUpdate, so a new column needs adding
            // in all three plus the definition list.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            cond.Add(new DBCondition(PARAMETER_TYPE, row.ParameterType));
            cond.Add(new DBCondition(PARAMETER_NAME, row.ParameterName));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            // CREATE_DATE and UPDATE_DATE are in the definition list, but this method gives them
            // no condition.
            _conditionList = cond;

            // The base result is returned unchanged, and zero is not checked.
            return UpdateBase();
        }


        /// <summary>
        /// 共通パラメータ詳細の追加
        /// </summary>
        /// <param name="row">追加情報を設定したレコード</param>
        /// <returns>insertの戻り値</returns>
        public int Insert(MCommonParameterDetail row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Same eight conditions as Update from the same row properties; only InsertBase
            // differs.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            cond.Add(new DBCondition(PARAMETER_TYPE, row.ParameterType));
            cond.Add(new DBCondition(PARAMETER_NAME, row.ParameterName));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = cond;

            //共通パラメータ詳細の追加
            return InsertBase();
        }

        /// <summary>
        /// 共通パラメータ詳細テーブルの指定行の削除
        /// </summary>
        /// <param name="row">削除するレコード</param>
        /// <returns>変更行数を返却。</returns>
        public int Delete(MCommonParameterDetail row)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // Delete uses only the ID, and every other property of row, RowVersion included, is
            // ignored.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            _conditionList = cond;

            return DeleteBase();
        }

        /// <summary>
        /// 共通パラメータ詳細の更新
        /// </summary>
        /// <param name="row">更新情報を設定したレコード</param>
        /// <returns>結果</returns>
        public int InsertOrUpdate(MCommonParameterDetail row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Same conditions again. Whether the row is inserted or updated is decided inside
            // InsertOrUpdateBase.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            cond.Add(new DBCondition(PARAMETER_TYPE, row.ParameterType));
            cond.Add(new DBCondition(PARAMETER_NAME, row.ParameterName));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = cond;

            //共通パラメータ詳細の更新
            return InsertOrUpdateBase();
        }
    }
}
