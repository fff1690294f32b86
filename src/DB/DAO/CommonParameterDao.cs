/*
 * Reads and writes rows of a parameter table identified by an ID string together with a decimal
 * history ID, working through the shared DAO base. The constructor gives the base the table name
 * and a static list of thirteen columns with their DbTypes, in which only the two ID columns carry
 * the true flag. Every public method builds a fresh DBConditionList from its input, stores it in
 * the inherited _conditionList field and then calls a parameterless base operation, so the
 * assignment must come first. That field is instance state that each call overwrites, so
 * overlapping calls on one instance would replace each other's conditions.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// 共通パラメータ情報テーブル
    /// </summary>
    public class CommonParameterDAO : NormalDAOBase<MCommonParameter>
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private const string TABLE = "COMMON_PARAMETER";
        /// <summary>
        /// カラム名
        /// </summary> 
        public const string COMMON_PARAMETER_ID = "COMMON_PARAMETER_ID";             // 共通パラメータID
        /// <summary>
        /// The history ID is declared Decimal in the definition list, which is why Select takes it
        /// as decimal?. Together with COMMON_PARAMETER_ID it forms the pair that Select and Delete
        /// match on.
        /// </summary>
        public const string COMMON_PARAMETER_HISTORY_ID = "COMMON_PARAMETER_HISTORY_ID"; // 共通パラメータ履歴ID
        public const string PARAMETER = "PARAMETER";                             // パラメータ
        public const string MESSAGE = "MESSAGE";                              // メッセージ
        /// <summary>
        /// Both effective dates are DateTime2 in the definition list. They appear only in the
        /// Update, Insert and InsertOrUpdate lists, never in a Select or Delete condition.
        /// </summary>
        public const string EFFECTIVE_START_DATE = "EFFECTIVE_START_DATE";              // 有効開始日
        public const string EFFECTIVE_END_DATE = "EFFECTIVE_END_DATE";                // 有効終了日
        /// <summary>
        /// The four audit ID columns are copied straight from the row and nothing in this class
        /// fills them in, so whatever the caller set, including null, is what gets passed on.
        /// </summary>
        public const string CREATE_USER_ID = "CREATE_USER_ID";                    // 作成ユーザーID
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";                // 作成機能ID
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";                    // 更新ユーザーID
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";                // 更新機能ID
        /// <summary>
        /// ROW_VERSION is Binary in the definition list and is passed through from row.RowVersion
        /// unchanged; no method here reads it back or compares it.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";                        // 行バージョン

        /// <summary>
        /// DBアクセスデータ
        /// </summary>
        private static readonly DBDefineList DefineParamList =
            new DBDefineList(
                new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                new DBDefine(COMMON_PARAMETER_ID, DbType.String, true),
                new DBDefine(COMMON_PARAMETER_HISTORY_ID, DbType.Decimal, true),
                new DBDefine(PARAMETER, DbType.String, false),
                new DBDefine(MESSAGE, DbType.String, false),
                new DBDefine(EFFECTIVE_START_DATE, DbType.DateTime2, false),
                new DBDefine(EFFECTIVE_END_DATE, DbType.DateTime2, false),
                new DBDefine(CREATE_USER_ID, DbType.String, false),
                new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
                new DBDefine(UPDATE_USER_ID, DbType.String, false),
                new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
                new DBDefine(ROW_VERSION, DbType.Binary, false)
            );

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommonParameterDAO(DBAccess dbAccess) : base(dbAccess)
        {
            //テーブル名定義
            TableName = TABLE;
            //条件カラム定義セット
            DefineList = DefineParamList;
        }
        /// <summary>
        /// 共通パラメータ情報の取得
        /// </summary>
        /// <returns>共通パラメータ情報</returns>
        public MCommonParameter Select(string commonParameterId, decimal? commonParameterHistoryId)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // Neither ID is checked for null, so a null history ID is wrapped in a DBCondition
            // just like a real value.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, commonParameterId));
            cond.Add(new DBCondition(COMMON_PARAMETER_HISTORY_ID, commonParameterHistoryId));
            // selectBase takes no arguments, so this assignment is the only way the two conditions
            // reach it. It also replaces whatever list an earlier call on this instance left
            // behind.
            _conditionList = cond;

            //SQLの実行
            DataTable tbl = selectBase();
            // Starts as null so that an empty result yields null rather than an exception, and
            // callers must test the return value before using it.
            MCommonParameter data = null;
            // Only row 0 is converted. If the ID pair matched more than one row, the others are
            // dropped, and the one kept depends on the order selectBase returns.
            if (tbl.Rows.Count > 0)
            {
                //１行目のデータを取得
                data = ConvDataRow<MCommonParameter>(tbl.Rows[0]);
            }
            return data;
        }


        /// <summary>
        /// 共通パラメータ情報テープルを更新する。
        /// </summary>
        /// <param name="row">更新情報を設定したレコード</param>
        /// <returns>結果</returns>
        public int Update(MCommonParameter row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Dereferencing row here means a null row throws NullReferenceException before any
            // database call. These eleven conditions match those of Insert and InsertOrUpdate in
            // order and content, so a new column must be added to all three and to the definition
            // list.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            cond.Add(new DBCondition(COMMON_PARAMETER_HISTORY_ID, row.CommonParameterHistoryId));
            cond.Add(new DBCondition(PARAMETER, row.Parameter));
            cond.Add(new DBCondition(MESSAGE, row.Message));
            cond.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            cond.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            // CREATE_DATE and UPDATE_DATE are in the definition list, but this method gives them
            // no condition.
            _conditionList = cond;

            // The int from UpdateBase is returned untouched, and a result of zero is not treated
            // as an error here.
            return UpdateBase();
        }


        /// <summary>
        /// 共通パラメータ情報の追加
        /// </summary>
        /// <param name="row">追加情報を設定したレコード</param>
        /// <returns>insertの戻り値</returns>
        public int Insert(MCommonParameter row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Same eleven conditions as Update, taken from the same row properties; only the final
            // base call differs.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            cond.Add(new DBCondition(COMMON_PARAMETER_HISTORY_ID, row.CommonParameterHistoryId));
            cond.Add(new DBCondition(PARAMETER, row.Parameter));
            cond.Add(new DBCondition(MESSAGE, row.Message));
            cond.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            cond.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = cond;

            //共通パラメータ情報の追加
            return InsertBase();
        }

        /// <summary>
        /// 共通パラメータ情報テーブルの指定行の削除
        /// </summary>
        /// <param name="row">削除するレコード</param>
        /// <returns>変更行数を返却。</returns>
        public int Delete(MCommonParameter row)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // Delete matches on the same two IDs as Select, and the row's other properties,
            // including RowVersion, are ignored.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            cond.Add(new DBCondition(COMMON_PARAMETER_HISTORY_ID, row.CommonParameterHistoryId));
            _conditionList = cond;

            return DeleteBase();
        }

        /// <summary>
        /// 共通パラメータ情報テーブルの指定行の削除
        /// </summary>
        /// <param name="row">削除するレコード</param>
        /// <returns>変更行数を返却。</returns>
        public int DeleteId(MCommonParameter row)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // Unlike Delete, only the parameter ID goes into the list and the history ID is left
            // out, so the condition does not restrict which history entry under that ID is
            // targeted.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            _conditionList = cond;

            return DeleteBase();
        }

        /// <summary>
        /// 共通パラメータ情報の更新
        /// </summary>
        /// <param name="row">更新情報を設定したレコード</param>
        /// <returns>結果</returns>
        public int InsertOrUpdate(MCommonParameter row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Identical conditions to Update and Insert. The choice between inserting and updating
            // is made inside InsertOrUpdateBase, not in this class.
            cond.Add(new DBCondition(COMMON_PARAMETER_ID, row.CommonParameterId));
            cond.Add(new DBCondition(COMMON_PARAMETER_HISTORY_ID, row.CommonParameterHistoryId));
            cond.Add(new DBCondition(PARAMETER, row.Parameter));
            cond.Add(new DBCondition(MESSAGE, row.Message));
            cond.Add(new DBCondition(EFFECTIVE_START_DATE, row.EffectiveStartDate));
            cond.Add(new DBCondition(EFFECTIVE_END_DATE, row.EffectiveEndDate));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = cond;

            //共通パラメータ情報の更新
            return InsertOrUpdateBase();
        }
    }
}
