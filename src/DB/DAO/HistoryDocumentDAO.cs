/*
 * Maps rows of the HISTORY_DOCUMENT table onto MHistoryDocument objects through the inherited base
 * class. A row is identified by three columns: DOCUMENT_ID, ECTD_NUMBER and SEQUENCE_NUMBER. The
 * constructor gives the base the table name and a static column list that sets each column's
 * DbType and flags those three key columns. Every public method replaces the shared _conditionList
 * field with a new list, fills it with column-name/value pairs, and then calls a base method that
 * takes no arguments, so that list is the only per-call input passed on. Select returns one mapped
 * row or null, and the write methods return the base method's int unchanged.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// データソース：HISTORY_DOCUMENT 取得
    /// </summary>
    public class HistoryDocumentDAO : NormalDAOBase<MHistoryDocument>
    {
        /// <summary>HISTORY_DOCUMENT</summary>
        private const string TABLE = "HISTORY_DOCUMENT";

        /// <summary>DOCUMENT_ID</summary>
        public const string DOCUMENT_ID = "DOCUMENT_ID";

        /// <summary>ECTD_NUMBER</summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";

        /// <summary>SEQUENCE_NUMBER</summary>
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";

        /// <summary>TITLE</summary>
        public const string TITLE = "TITLE";

        /// <summary>UPDATE_MODE</summary>
        public const string UPDATE_MODE = "UPDATE_MODE";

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
        public HistoryDocumentDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Both assignments configure the base class. DefineParamList is static readonly, so
            // its initializer has already run before this constructor body, even though it is
            // declared further down.
            TableName = TABLE;
            // Every HistoryDocumentDAO instance is handed the same static list object.
            DefineList = DefineParamList;
        }

        /// <summary>HISTORY_DOCUMENT</summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2)
            , new DBDefine("UPDATE_DATE", DbType.DateTime2)
            , new DBDefine("DOCUMENT_ID", DbType.String, true)
            , new DBDefine("ECTD_NUMBER", DbType.String, true)
            , new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true)
            , new DBDefine("TITLE", DbType.String)
            , new DBDefine("UPDATE_MODE", DbType.String)
            , new DBDefine("CREATE_USER_ID", DbType.String)
            , new DBDefine("CREATE_FUNCTION_ID", DbType.String)
            , new DBDefine("UPDATE_USER_ID", DbType.String)
            , new DBDefine("UPDATE_FUNCTION_ID", DbType.String)
            , new DBDefine("ROW_VERSION", DbType.Binary)
        );

        /// <summary>
        /// HISTORY_DOCUMENTを検索する。
        /// </summary>
        public MHistoryDocument Select(string documentId, string ectdNumber, decimal? sequenceNumber)
        {
            // Replacing the list drops any conditions left over from an earlier call on this
            // instance. The three values added here match the three columns flagged true in
            // DefineParamList.
            _conditionList = new DBConditionList();
            // SELECT　パラメータの追加    HISTORY_DOCUMENT
            _conditionList.Add(new DBCondition(DOCUMENT_ID, documentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            // selectBase takes no arguments, so it works from the list just stored in
            // _conditionList.
            var dt = selectBase();
            MHistoryDocument row = null;
            // With zero rows the method returns null. With more than one row, only Rows[0] is
            // converted and the others are ignored.
            if (dt.Rows.Count > 0)
            {
                // ConvDataRow is given the generic argument explicitly, so the first DataRow comes
                // back typed as MHistoryDocument.
                row = ConvDataRow<MHistoryDocument>(dt.Rows[0]);
            }
            // Callers must check for null. For example, Select("D1", "E1", 3) with no matching row
            // returns null rather than throwing.
            return row;
        }

        /// <summary>
        /// HISTORY_DOCUMENTを更新する。
        /// </summary>
        public int Update(MHistoryDocument row)
        {
            // Key and non-key columns go into one list with no separate key section. Which entries
            // identify the row is decided beyond this method, alongside the key flags in
            // DefineList. A null row throws NullReferenceException on the first property read.
            _conditionList = new DBConditionList();
            // SET　パラメータの追加    HISTORY_DOCUMENT
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            // Every non-key value, including the create user and function IDs, is read from row,
            // so the caller's row has to carry those create values as well.
            _conditionList.Add(new DBCondition(TITLE, row.Title));
            _conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // The literal "ROW_VERSION" is the same string as the ROW_VERSION constant.
            // CREATE_DATE and UPDATE_DATE appear in DefineParamList, but no method here adds a
            // value for them.
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            // The int from UpdateBase is passed back without any check here.
            return UpdateBase();
        }

        /// <summary>
        /// HISTORY_DOCUMENTを追加する。
        /// </summary>
        public int Insert(MHistoryDocument row)
        {
            // Insert builds the same ten entries in the same order as Update; only the base call
            // at the end differs.
            _conditionList = new DBConditionList();
            // INSERTカラム　パラメータの追加    HISTORY_DOCUMENT
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(TITLE, row.Title));
            _conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            // The int from InsertBase is returned as is.
            return InsertBase();
        }

        /// <summary>
        /// HISTORY_DOCUMENTを削除する。
        /// </summary>
        public int Delete(MHistoryDocument row)
        {
            // Only the three key columns are added, so Title, UpdateMode and the audit properties
            // of row are never read by Delete.
            _conditionList = new DBConditionList();
            // 主キー　パラメータの追加    HISTORY_DOCUMENT
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            // The int from DeleteBase is returned as is.
            return DeleteBase();
        }

        /// <summary>
        /// HISTORY_DOCUMENTを挿入/更新する。
        /// </summary>
        public int InsertOrUpdate(MHistoryDocument row)
        {
            // The list holds the same ten columns as Insert and Update. Choosing between inserting
            // and updating happens inside InsertOrUpdateBase, not in this method.
            _conditionList = new DBConditionList();
            // Insertカラム (主キー以外の更新カラム)
            _conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(TITLE, row.Title));
            _conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            // The int from InsertOrUpdateBase is returned unchanged.
            return InsertOrUpdateBase();
        }

    }
}
