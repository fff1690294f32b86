/*
 * Reads and writes rows of the LATEST_KEYWORD_DEFINITION table, whose key is KEYWORD_CODE,
 * KEYWORD_CODE_SYSTEM and ECTD_NUMBER, offering a key lookup, update, insert, delete and
 * insert-or-update. Each public operation follows the same order: it builds a fresh
 * DBConditionList from its arguments or from the model's properties, stores that list in the
 * inherited _conditionList field, and only then calls the matching base method. The constructor
 * must have set TableName and DefineList before any operation runs. Because every operation
 * overwrites _conditionList, one instance should carry one operation at a time.
 */
using lanvaRen.DB.Model;
using lanvaRen.DB.Commons;
using lanvaRen.DB.BaseDAO.DB;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// The generic argument is the type that ConvDataRow builds in Select and the type every write
    /// method reads its column values from.
    /// </summary>
    public class LatestKeywordDefinitionDAO : NormalDAOBase<MLatestKeywordDefinition>
    {
        //テーブル名
        private const string TABLE = "LATEST_KEYWORD_DEFINITION";

        //カラム名
        public const string KEYWORD_CODE = "KEYWORD_CODE";              //KEYWORD_CODE
        /// <summary>
        /// These column-name constants are public, so callers outside this class can use them. Each
        /// string matches an entry in DefineParamList and is the first argument of the DBConditions
        /// built below.
        /// </summary>
        public const string KEYWORD_CODE_SYSTEM = "KEYWORD_CODE_SYSTEM";        //KEYWORD_CODE_SYSTEM
        public const string ECTD_NUMBER = "ECTD_NUMBER";               //ECTD_NUMBER
        public const string CODE = "CODE";                    //CODE
        public const string CODE_SYSTEM = "CODE_SYSTEM";             //CODE_SYSTEM
        public const string STATUS_CODE = "STATUS_CODE";              //STATUS_CODE
        public const string APPLICATION_ID = "APPLICATION_ID";            //APPLICATION_ID
        /// <summary>
        /// LATEST_SEQUENCE_NUMBER is declared as DbType.Decimal in DefineParamList, while every
        /// other constant here except ROW_VERSION maps to a DbType.String entry.
        /// </summary>
        public const string LATEST_SEQUENCE_NUMBER = "LATEST_SEQUENCE_NUMBER";   //LATEST_SEQUENCE_NUMBER
        public const string CREATE_USER_ID = "CREATE_USER_ID";              //CREATE_USER_ID
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";          //CREATE_FUNCTION_ID
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";              //UPDATE_USER_ID
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";          //UPDATE_FUNCTION_ID
        /// <summary>
        /// ROW_VERSION maps to a DbType.Binary entry. Update, Insert and InsertOrUpdate pass it
        /// like any other column value; Select and Delete do not pass it.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";                //ROW_VERSION

        /// <summary>
        /// パラメータ定義情報
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(new DBDefine[]{
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine("KEYWORD_CODE", DbType.String, true),
            new DBDefine("KEYWORD_CODE_SYSTEM", DbType.String, true),
            new DBDefine("ECTD_NUMBER", DbType.String, true),
            new DBDefine("CODE", DbType.String, false),
            new DBDefine("CODE_SYSTEM", DbType.String, false),
            new DBDefine("STATUS_CODE", DbType.String, false),
            new DBDefine("APPLICATION_ID", DbType.String, false),
            new DBDefine("LATEST_SEQUENCE_NUMBER", DbType.Decimal, false),
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            new DBDefine("ROW_VERSION", DbType.Binary, false),
        });

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess">DBアクセス</param>
        public LatestKeywordDefinitionDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // No operation below passes a table name or column types. These two inherited
            // properties are the only place this class supplies them, so both are set once per
            // instance, here.
            TableName = TABLE;
            // DefineParamList is static and shared by every instance. Its three entries flagged
            // true are exactly the columns that the methods below group under プライマリキー.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// 検索処理（プライマリキー指定）
        /// </summary>
        /// <param name="keywordCode">KEYWORD_CODE</param>
        /// <param name="keywordCodeSystem">KEYWORD_CODE_SYSTEM</param>
        /// <param name="ectdNumber">ECTD_NUMBER</param>
        /// <returns>検索結果データモデル</returns>
        public MLatestKeywordDefinition Select(string keywordCode, string keywordCodeSystem, string ectdNumber)
        {

            //検索条件をセット
            DBConditionList conditions = new DBConditionList();
            // The key values are added in key order without any check, so a null argument still
            // becomes a condition.
            conditions.Add(new DBCondition(KEYWORD_CODE, keywordCode));
            conditions.Add(new DBCondition(KEYWORD_CODE_SYSTEM, keywordCodeSystem));
            conditions.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            // This is assigned just before selectBase, so the lookup runs with these three key
            // conditions rather than whatever list an earlier call on this instance left in the
            // field.
            _conditionList = conditions;

            //検索
            DataTable ret = selectBase();

            //NoFound判断
            MLatestKeywordDefinition model = null;
            // With zero rows, model stays null, so callers must expect null for a missing key. For
            // example, a Rows.Count of 0 returns null, and a Rows.Count of 1 returns that row
            // converted.
            if (ret.Rows.Count > 0)
            {
                // Only Rows[0] is converted; any further rows in the table are ignored.
                model = this.ConvDataRow<MLatestKeywordDefinition>(ret.Rows[0]);
            }
            //結果返却
            return model;
        }

        /// <summary>
        /// 更新処理（プライマリキー指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>更新件数</returns>
        public int Update(MLatestKeywordDefinition row)
        {
            //更新条件をセット
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(KEYWORD_CODE, row.KeywordCode));
            // Row must not be null, because its properties are read with no check. The key columns
            // go in first, then the non-key columns, including the CREATE_* audit values and
            // ROW_VERSION, all taken directly from row.
            conditions.Add(new DBCondition(KEYWORD_CODE_SYSTEM, row.KeywordCodeSystem));
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(CODE, row.Code));
            // The non-key conditions follow the same column order as the non-key entries of
            // DefineParamList, skipping CREATE_DATE and UPDATE_DATE, which get no condition in any
            // method here.
            conditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            conditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            // The list replaces the field rather than adding to it, so the key-only list from an
            // earlier Select or Delete cannot carry into this update.
            _conditionList = conditions;

            // The count from UpdateBase is returned unchanged. It is documented as the number of
            // rows updated, so a result of 0 tells the caller that nothing was written.
            return UpdateBase();
        }

        /// <summary>
        /// 登録処理（すべてのカラムを指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>挿入件数</returns>
        public int Insert(MLatestKeywordDefinition row)
        {
            // This builds the same thirteen conditions as Update (three key and ten non-key). A
            // new table column therefore needs a constant, a DefineParamList entry and a line
            // here, in Update and in InsertOrUpdate alike.
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(KEYWORD_CODE, row.KeywordCode));
            conditions.Add(new DBCondition(KEYWORD_CODE_SYSTEM, row.KeywordCodeSystem));
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(CODE, row.Code));
            conditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            conditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditions;

            // The result of InsertBase is returned as is; it is documented as the number of rows
            // inserted.
            return InsertBase();
        }

        /// <summary>
        /// 削除処理（プライマリキー指定）
        /// </summary>
        /// <param name="row">データモデル</param>
        /// <returns>削除件数</returns>
        public int Delete(MLatestKeywordDefinition row)
        {
            //検索条件をセット
            DBConditionList conditions = new DBConditionList();

            // Only the three key columns are passed, so no other property of row, ROW_VERSION
            // included, is handed to DeleteBase.
            conditions.Add(new DBCondition(KEYWORD_CODE, row.KeywordCode));
            conditions.Add(new DBCondition(KEYWORD_CODE_SYSTEM, row.KeywordCodeSystem));
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList = conditions;


            // The count from DeleteBase is returned unchanged; it is documented as the number of
            // rows deleted.
            return DeleteBase();

        }
        /// <summary>
        /// プライマリーキー指定の存在チェック有無での登録処理
        /// </summary>
        public int InsertOrUpdate(MLatestKeywordDefinition row)
        {
            //検索条件をセット
            DBConditionList conditions = new DBConditionList();
            //プライマリキー
            conditions.Add(new DBCondition(KEYWORD_CODE, row.KeywordCode));
            // This builds the same thirteen-condition list as Insert and Update, key first.
            // Whether to insert or update is decided inside InsertOrUpdateBase, not here.
            conditions.Add(new DBCondition(KEYWORD_CODE_SYSTEM, row.KeywordCodeSystem));
            conditions.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            //パラメータ
            conditions.Add(new DBCondition(CODE, row.Code));
            conditions.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            conditions.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditions.Add(new DBCondition(APPLICATION_ID, row.ApplicationId));
            conditions.Add(new DBCondition(LATEST_SEQUENCE_NUMBER, row.LatestSequenceNumber));
            conditions.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditions.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditions.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditions.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditions.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = conditions;

            // The integer from InsertOrUpdateBase is passed back to the caller unchanged.
            return InsertOrUpdateBase();
        }

    }
}
