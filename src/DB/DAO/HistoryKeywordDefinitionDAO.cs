/*
 * Maps the HISTORY_KEYWORD_DEFINITION table onto NormalDAOBase. The constructor gives the base a
 * table name and a static column list. Each public method builds a new DBConditionList from its
 * arguments or a model row, stores it in the base field _conditionList, and then calls a base
 * method that takes no arguments. That field is the only way the values reach the base, and every
 * method overwrites it, so one instance should serve one call at a time. Select and Delete
 * identify a row by four columns: CODE, CODE_SYSTEM, ECTD_NUMBER and SEQUENCE_NUMBER.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// HISTORY_KEYWORD_DEFINITIONのデータアクセスオブジェクト。
    /// </summary>
    public class HistoryKeywordDefinitionDAO : NormalDAOBase<MHistoryKeywordDefinition>
    {
        #region テーブル名
        /// <summary>
        /// テーブル名
        /// </summary>
        const string TABLE = "HISTORY_KEYWORD_DEFINITION";
        #endregion

        #region 列定義
        /// <summary>
        /// コード
        /// </summary>
        public const string CODE = "CODE";
        /// <summary>
        /// コードシステム
        /// </summary>
        public const string CODE_SYSTEM = "CODE_SYSTEM";
        /// <summary>
        /// eCTD番号
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>
        /// シーケンス番号
        /// </summary>
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        /// <summary>
        /// 状態コード
        /// </summary>
        public const string STATUS_CODE = "STATUS_CODE";
        /// <summary>
        /// 表示名
        /// </summary>
        public const string DISPLAY_NAME = "DISPLAY_NAME";
        /// <summary>
        /// 更新モード
        /// </summary>
        public const string UPDATE_MODE = "UPDATE_MODE";
        /// <summary>
        /// 作成ユーザーID
        /// </summary>
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        /// <summary>
        /// 作成機能ID
        /// </summary>
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        /// <summary>
        /// 更新ユーザーID
        /// </summary>
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        /// <summary>
        /// 更新機能ID
        /// </summary>
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>
        /// ROW_VERSION
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";
        #endregion

        #region パラメータ定義
        /// <summary>
        /// 列定義のリスト
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
                                new DBDefine[]{
                                    new DBDefine("CREATE_DATE", DbType.DateTime2,false)
                                    ,new DBDefine("UPDATE_DATE", DbType.DateTime2,false)
                                    ,new DBDefine("CODE", DbType.String,true)
                                    ,new DBDefine("CODE_SYSTEM", DbType.String,true)
                                    ,new DBDefine("ECTD_NUMBER", DbType.String,true)
                                    ,new DBDefine("SEQUENCE_NUMBER", DbType.Decimal,true)
                                    ,new DBDefine("STATUS_CODE", DbType.String,false)
                                    ,new DBDefine("DISPLAY_NAME", DbType.String,false)
                                    ,new DBDefine("UPDATE_MODE", DbType.String,false)
                                    ,new DBDefine("CREATE_USER_ID", DbType.String,false)
                                    ,new DBDefine("CREATE_FUNCTION_ID", DbType.String,false)
                                    ,new DBDefine("UPDATE_USER_ID", DbType.String,false)
                                    ,new DBDefine("UPDATE_FUNCTION_ID", DbType.String,false)
                                    ,new DBDefine("ROW_VERSION", DbType.Binary,false)
                                }
                            );
        #endregion

        #region メソッド
        /// <summary>
        /// DAO初期化
        /// </summary>
        /// <param name="dbAccess">DBアクセスオブジェクト</param>
        public HistoryKeywordDefinitionDAO(DBAccess dbAccess)
                                  : base(dbAccess)
        {
            // Both base members are assigned here in the constructor, so every later call on this
            // instance sees them. TableName takes the private TABLE constant rather than a value
            // from the caller.
            TableName = TABLE;
            // DefineParamList is static readonly, so every instance of this DAO receives the same
            // list object. It holds 14 definitions: the 12 named column constants plus CREATE_DATE
            // and UPDATE_DATE, which no method in this class adds as a condition. The third
            // DBDefine argument is true for exactly the four columns that Select and Delete match
            // on.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// 1レコード選択
        /// </summary>
        /// <param name="code">コード</param>
        /// <param name="codeSystem">コードシステム</param>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <returns>レコード</returns>
        public MHistoryKeywordDefinition Select(string code,string codeSystem,string ectdNumber,decimal? sequenceNumber)
        {
            // A new list per call keeps conditions from an earlier Select, Update, Insert, Delete
            // or InsertOrUpdate on this instance from carrying over, because this list replaces
            // whatever _conditionList held.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, code));
            condition.Add(new DBCondition(CODE_SYSTEM, codeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            // sequenceNumber is a nullable decimal and is passed as given, so a null reaches the
            // condition unchanged. The matching DBDefine declares this column as DbType.Decimal.
            condition.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            // This assignment has to come before selectBase, which takes no arguments; the four
            // conditions reach the query only through this field.
            base._conditionList = condition;

            // selectBase returns a DataTable, and this method reads only its row count and its
            // first row.
            DataTable table = base.selectBase();
            MHistoryKeywordDefinition ret = null;
            // With no matching row, ret stays null, so this method returns null for a missing
            // record. If, say, 3 rows come back, only Rows[0] is converted and the other 2 are
            // ignored.
            if (table.Rows.Count > 0)
            {
                // The row is turned into the model by the base helper ConvDataRow, typed to the
                // same model the base class is declared with.
                ret = ConvDataRow<MHistoryKeywordDefinition>(table.Rows[0]);
            }
            return ret;
        }

        /// <summary>
        ///  レコード更新
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Update(MHistoryKeywordDefinition row)
        {
            // Update passes all 12 named columns as conditions, including the four key columns and
            // ROW_VERSION. How they are split between matching and assigning is left to
            // UpdateBase. A new column must therefore be added here, in Insert, in InsertOrUpdate,
            // as a constant and in DefineParamList.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            condition.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            condition.Add(new DBCondition(DISPLAY_NAME, row.DisplayName));
            condition.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // ROW_VERSION is declared as DbType.Binary in DefineParamList and is taken straight
            // from the row object, like every other column.
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;

            // The count comes back from UpdateBase and is returned unchanged.
            return base.UpdateBase();
        }

        /// <summary>
        /// レコード追加
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Insert(MHistoryKeywordDefinition row)
        {
            // Insert builds the same 12 conditions as Update, in the same order and from the same
            // model properties; CREATE_DATE and UPDATE_DATE are not among them.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            condition.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            condition.Add(new DBCondition(DISPLAY_NAME, row.DisplayName));
            condition.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;

            // The count from InsertBase is returned as is.
            return base.InsertBase();
        }

        /// <summary>
        /// レコード削除
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Delete(MHistoryKeywordDefinition row)
        {
            // Delete matches only on the four columns flagged true in DefineParamList. No other
            // property of row is read, so a row object carrying just those four values is enough.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            base._conditionList = condition;

            // DeleteBase's count is returned unchanged.
            return base.DeleteBase();
        }

        /// <summary>
        /// レコード追加、無ければ更新
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int InsertOrUpdate(MHistoryKeywordDefinition row)
        {
            // InsertOrUpdate builds the same 12-condition list as Update and Insert, so the base
            // receives the full row whichever way it goes.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            condition.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            condition.Add(new DBCondition(DISPLAY_NAME, row.DisplayName));
            condition.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;
            // The choice between inserting and updating is made inside InsertOrUpdateBase, not
            // here; this method only returns its count.
            return base.InsertOrUpdateBase();
        }
        #endregion
    }
}
