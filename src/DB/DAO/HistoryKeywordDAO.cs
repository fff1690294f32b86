/*
 * Maps rows of the HISTORY_KEYWORD table onto MHistoryKeyword objects through the inherited base
 * class. A row is identified by five flagged columns: CODE, CODE_SYSTEM, ECTD_NUMBER,
 * SEQUENCE_NUMBER and COU_ID. The constructor passes the table name and a static column list to
 * the base class. Every public method replaces the shared _conditionList, fills it from its
 * arguments or from a row object, and calls a parameterless base method that works from that list.
 * Select and Delete use only the five key columns. Update, Insert and InsertOrUpdate send all
 * twelve columns in one list, with the key columns first.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// データソース：HISTORY_KEYWORD 取得
    /// </summary>
    public class HistoryKeywordDAO : NormalDAOBase<MHistoryKeyword>
    {
        /// <summary>HISTORY_KEYWORD</summary>
        private const string TABLE = "HISTORY_KEYWORD";

        /// <summary>CODE</summary>
        public const string CODE = "CODE";

        /// <summary>CODE_SYSTEM</summary>
        public const string CODE_SYSTEM = "CODE_SYSTEM";

        /// <summary>ECTD_NUMBER</summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";

        /// <summary>SEQUENCE_NUMBER</summary>
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";

        /// <summary>COU_ID</summary>
        public const string COU_ID = "COU_ID";

        /// <summary>KEYWORD_TYPE</summary>
        public const string KEYWORD_TYPE = "KEYWORD_TYPE";

        /// <summary>KEYWORD_DEFINITION_FLAG</summary>
        public const string KEYWORD_DEFINITION_FLAG = "KEYWORD_DEFINITION_FLAG";

        /// <summary>CREATE_USER_ID</summary>
        public const string CREATE_USER_ID = "CREATE_USER_ID";

        /// <summary>CREATE_FUNCTION_ID</summary>
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";

        /// <summary>UPDATE_USER_ID</summary>
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";

        /// <summary>UPDATE_FUNCTION_ID</summary>
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";

        /// <summary>ROW_VERSION</summary>
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess">DBアクセスクラス</param>
        public HistoryKeywordDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Both base settings must be in place before any method below runs. DefineParamList is
            // a static field, so it is initialized before this constructor body.
            TableName = TABLE;
            // One static DBDefineList object is shared by all instances of this DAO.
            DefineList = DefineParamList;
        }

        /// <summary>HISTORY_KEYWORD</summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2)
            , new DBDefine("UPDATE_DATE", DbType.DateTime2)
            , new DBDefine("CODE", DbType.String, true)
            , new DBDefine("CODE_SYSTEM", DbType.String, true)
            , new DBDefine("ECTD_NUMBER", DbType.String, true)
            , new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true)
            , new DBDefine("COU_ID", DbType.String, true)
            , new DBDefine("KEYWORD_TYPE", DbType.String)
            , new DBDefine("KEYWORD_DEFINITION_FLAG", DbType.Decimal)
            , new DBDefine("CREATE_USER_ID", DbType.String)
            , new DBDefine("CREATE_FUNCTION_ID", DbType.String)
            , new DBDefine("UPDATE_USER_ID", DbType.String)
            , new DBDefine("UPDATE_FUNCTION_ID", DbType.String)
            , new DBDefine("ROW_VERSION", DbType.Binary)
        );

        /// <summary>
        /// HISTORY_KEYWORDを検索する。
        /// </summary>
        public MHistoryKeyword Select(string code, string codeSystem, string ectdNumber, decimal? sequenceNumber, string couId)
        {
            // The new list discards conditions from earlier calls on the same instance. The five
            // values added next are the columns flagged true in DefineParamList.
            _conditionList = new DBConditionList();
            // SELECT　パラメータの追加    HISTORY_KEYWORD
            _conditionList.Add(new DBCondition(CODE, code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, codeSystem));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            _conditionList.Add(new DBCondition(COU_ID, couId));
            // selectBase takes no arguments and works from the list built just above.
            var dt = selectBase();
            MHistoryKeyword row = null;
            // An empty result leaves row null. With several rows, only the first is converted.
            if (dt.Rows.Count > 0)
            {
                // ConvDataRow is called with MHistoryKeyword explicitly, so the result is already
                // typed for the caller.
                row = ConvDataRow<MHistoryKeyword>(dt.Rows[0]);
            }
            // Callers have to handle null when no row matches all five values.
            return row;
        }

        /// <summary>
        /// HISTORY_KEYWORDを更新する。
        /// </summary>
        public int Update(MHistoryKeyword row)
        {
            // Key and non-key columns share one list with no separate key section. Which entries
            // identify the row is left to the base method and the key flags in DefineList.
            _conditionList = new DBConditionList();
            // SET　パラメータの追加    HISTORY_KEYWORD
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(COU_ID, row.CouId));
            _conditionList.Add(new DBCondition(KEYWORD_TYPE, row.KeywordType));
            // KEYWORD_DEFINITION_FLAG is declared DbType.Decimal in DefineParamList, so the flag
            // is carried as a number rather than a boolean.
            _conditionList.Add(new DBCondition(KEYWORD_DEFINITION_FLAG, row.KeywordDefinitionFlag));
            // The create user and function IDs are also sent from row, so an update needs them
            // filled in just like an insert.
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // This literal is the same string as the ROW_VERSION constant. CREATE_DATE and
            // UPDATE_DATE from the column list are never added by these methods.
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            // UpdateBase's int is returned without any check.
            return UpdateBase();
        }

        /// <summary>
        /// HISTORY_KEYWORDを追加する。
        /// </summary>
        public int Insert(MHistoryKeyword row)
        {
            // Insert adds the same twelve entries in the same order as Update and InsertOrUpdate;
            // only the base call differs.
            _conditionList = new DBConditionList();
            // INSERTカラム　パラメータの追加    HISTORY_KEYWORD
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(COU_ID, row.CouId));
            _conditionList.Add(new DBCondition(KEYWORD_TYPE, row.KeywordType));
            _conditionList.Add(new DBCondition(KEYWORD_DEFINITION_FLAG, row.KeywordDefinitionFlag));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            // InsertBase's int is returned as is.
            return InsertBase();
        }

        /// <summary>
        /// HISTORY_KEYWORDを削除する。
        /// </summary>
        public int Delete(MHistoryKeyword row)
        {
            // Delete adds only the five key columns, so KeywordType, KeywordDefinitionFlag and the
            // audit properties of row are never read.
            _conditionList = new DBConditionList();
            // 主キー　パラメータの追加    HISTORY_KEYWORD
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(COU_ID, row.CouId));
            // DeleteBase's int is returned as is.
            return DeleteBase();
        }

        /// <summary>
        /// HISTORY_KEYWORDを挿入/更新する。
        /// </summary>
        public int InsertOrUpdate(MHistoryKeyword row)
        {
            // The list matches Insert's twelve columns exactly. Whether a row is inserted or
            // updated is decided in InsertOrUpdateBase, not here.
            _conditionList = new DBConditionList();
            // Insertカラム (主キー以外の更新カラム)
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(COU_ID, row.CouId));
            _conditionList.Add(new DBCondition(KEYWORD_TYPE, row.KeywordType));
            _conditionList.Add(new DBCondition(KEYWORD_DEFINITION_FLAG, row.KeywordDefinitionFlag));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            // InsertOrUpdateBase's int is returned unchanged.
            return InsertOrUpdateBase();
        }

    }
}
