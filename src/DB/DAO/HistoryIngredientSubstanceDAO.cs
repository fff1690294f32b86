/*
 * Maps rows of the HISTORY_INGREDIENT_SUBSTANCE table onto MHistoryIngredientSubstance objects
 * through the inherited base class. A row is identified by a single decimal ID column. The
 * constructor gives the base the table name and a static column list, where ID is the only entry
 * with two true flags and no other column is flagged. Each public method replaces the shared
 * _conditionList, adds column/value pairs, and then calls a parameterless base method that works
 * from that list. Update and InsertOrUpdate add ID first, in its own section ahead of the other
 * columns. Select and Delete need nothing but ID.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// データソース：HISTORY_INGREDIENT_SUBSTANCE 取得
    /// </summary>
    public class HistoryIngredientSubstanceDAO : NormalDAOBase<MHistoryIngredientSubstance>
    {
        /// <summary>HISTORY_INGREDIENT_SUBSTANCE</summary>
        private const string TABLE = "HISTORY_INGREDIENT_SUBSTANCE";

        /// <summary>ID</summary>
        public const string ID = "ID";

        /// <summary>REVIEW_ID</summary>
        public const string REVIEW_ID = "REVIEW_ID";

        /// <summary>ECTD_NUMBER</summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";

        /// <summary>SEQUENCE_NUMBER</summary>
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";

        /// <summary>NAME</summary>
        public const string NAME = "NAME";

        /// <summary>CODE</summary>
        public const string CODE = "CODE";

        /// <summary>CODE_SYSTEM</summary>
        public const string CODE_SYSTEM = "CODE_SYSTEM";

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
        public HistoryIngredientSubstanceDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // The table name and column list must both be set for the base methods used below.
            // DefineParamList is static, so it is initialized before this body runs.
            TableName = TABLE;
            // The same static DBDefineList instance is shared by every instance of this DAO.
            DefineList = DefineParamList;
        }

        /// <summary>HISTORY_INGREDIENT_SUBSTANCE</summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2)
            , new DBDefine("UPDATE_DATE", DbType.DateTime2)
            , new DBDefine("ID", DbType.Decimal, true, true)
            , new DBDefine("REVIEW_ID", DbType.String)
            , new DBDefine("ECTD_NUMBER", DbType.String)
            , new DBDefine("SEQUENCE_NUMBER", DbType.Decimal)
            , new DBDefine("NAME", DbType.String)
            , new DBDefine("CODE", DbType.String)
            , new DBDefine("CODE_SYSTEM", DbType.String)
            , new DBDefine("CREATE_USER_ID", DbType.String)
            , new DBDefine("CREATE_FUNCTION_ID", DbType.String)
            , new DBDefine("UPDATE_USER_ID", DbType.String)
            , new DBDefine("UPDATE_FUNCTION_ID", DbType.String)
            , new DBDefine("ROW_VERSION", DbType.Binary)
        );

        /// <summary>
        /// HISTORY_INGREDIENT_SUBSTANCEを検索する。
        /// </summary>
        public MHistoryIngredientSubstance Select(decimal? id)
        {
            // A fresh list keeps conditions from an earlier call on this instance out of this
            // query.
            _conditionList = new DBConditionList();
            // SELECT　パラメータの追加    HISTORY_INGREDIENT_SUBSTANCE
            _conditionList.Add(new DBCondition(ID, id));
            // Only the ID condition is in the list, so a null id is still added as a condition
            // value. How it is matched is not decided in this method.
            var dt = selectBase();
            MHistoryIngredientSubstance row = null;
            // With no rows the result stays null. With several rows, only Rows[0] is mapped.
            if (dt.Rows.Count > 0)
            {
                // The first DataRow is converted into an MHistoryDocument-style typed object, here
                // MHistoryIngredientSubstance.
                row = ConvDataRow<MHistoryIngredientSubstance>(dt.Rows[0]);
            }
            // The caller gets either the mapped row or null; for example, Select(42) with no row
            // for 42 returns null.
            return row;
        }

        /// <summary>
        /// HISTORY_INGREDIENT_SUBSTANCEを更新する。
        /// </summary>
        public int Update(MHistoryIngredientSubstance row)
        {
            // ID is added ahead of the SET columns. InsertOrUpdate uses the same order, and Insert
            // begins with ID as well.
            _conditionList = new DBConditionList();
            // 主キー　パラメータの追加    HISTORY_INGREDIENT_SUBSTANCE
            _conditionList.Add(new DBCondition(ID, row.Id));
            // SET　パラメータの追加    HISTORY_INGREDIENT_SUBSTANCE
            _conditionList.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            // ECTD_NUMBER and SEQUENCE_NUMBER are not flagged in DefineParamList here, so in this
            // table they are written as plain values rather than key columns.
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(NAME, row.Name));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            // The create user and function IDs are also taken from row, so the caller must supply
            // them for an update, not only for an insert.
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // The literal matches the ROW_VERSION constant. CREATE_DATE and UPDATE_DATE are
            // defined in the column list but never added by these methods.
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            // UpdateBase's int is returned unchanged. A null row would already have thrown at the
            // first property read.
            return UpdateBase();
        }

        /// <summary>
        /// HISTORY_INGREDIENT_SUBSTANCEを追加する。
        /// </summary>
        public int Insert(MHistoryIngredientSubstance row)
        {
            // Insert also passes row.Id, so the caller's ID value is sent along with the other
            // eleven columns.
            _conditionList = new DBConditionList();
            // INSERTカラム　パラメータの追加    HISTORY_INGREDIENT_SUBSTANCE
            _conditionList.Add(new DBCondition(ID, row.Id));
            _conditionList.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(NAME, row.Name));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            // InsertBase's int is returned unchanged.
            return InsertBase();
        }

        /// <summary>
        /// HISTORY_INGREDIENT_SUBSTANCEを削除する。
        /// </summary>
        public int Delete(MHistoryIngredientSubstance row)
        {
            // Only ID selects the row to delete. For example, a row whose Id is 42 gives a
            // one-entry list with ID=42, whatever its other properties hold.
            _conditionList = new DBConditionList();
            // 主キー　パラメータの追加    HISTORY_INGREDIENT_SUBSTANCE
            _conditionList.Add(new DBCondition(ID, row.Id));
            // DeleteBase's int is returned unchanged.
            return DeleteBase();
        }

        /// <summary>
        /// HISTORY_INGREDIENT_SUBSTANCEを挿入/更新する。
        /// </summary>
        public int InsertOrUpdate(MHistoryIngredientSubstance row)
        {
            // The key is added first, as in Update, followed by the same eleven non-key columns.
            // The choice between inserting and updating is left to InsertOrUpdateBase.
            _conditionList = new DBConditionList();
            // 主キー　パラメータの追加    HISTORY_INGREDIENT_SUBSTANCE
            _conditionList.Add(new DBCondition(ID, row.Id));
            // Insertカラム (主キー以外の更新カラム)
            _conditionList.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(NAME, row.Name));
            _conditionList.Add(new DBCondition(CODE, row.Code));
            _conditionList.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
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
