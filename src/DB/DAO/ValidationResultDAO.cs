/*
 * Maps rows of the VALIDATION_RESULT table to MValidationResult objects through the inherited
 * NormalDAOBase operations. The constructor gives the base class the table name and a static
 * column definition list. Each public method works in the same order: it replaces the instance's
 * _conditionList, fills it with column/value pairs from its arguments or the model row, and then
 * calls one base operation (selectBase, UpdateBase, InsertBase, DeleteBase or InsertOrUpdateBase).
 * The base operation is called only after the list is complete. Select and Delete pass only the
 * four key columns, while Update, Insert and InsertOrUpdate pass every column except the two date
 * columns.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// VALIDATION_RESULTテーブルにアクセスするDAOクラス。
    /// </summary>
    public class ValidationResultDAO : NormalDAOBase<MValidationResult>
    {
        #region テーブル、カラム名

        /// <summary>
        /// テーブル名
        /// </summary>
        private const String TABLE = "VALIDATION_RESULT";
        /// <summary>
        /// 点検ルールID
        /// </summary>
        public const String CHECK_RULE_ID = "CHECK_RULE_ID";
        /// <summary>
        /// eCTD受付番号
        /// </summary>
        public const String ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>
        /// 連番
        /// </summary>
        public const String SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        /// <summary>
        /// シーケンス
        /// </summary>
        public const String SEQUENCE = "SEQUENCE";
        /// <summary>
        /// 単一チェック結果
        /// </summary>
        public const String SINGLE_VALIDATION_RESULT = "SINGLE_VALIDATION_RESULT";
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public const String ERROR_MESSAGE = "ERROR_MESSAGE";
        /// <summary>
        /// 作成者ID
        /// </summary>
        public const String CREATE_USER_ID = "CREATE_USER_ID";
        /// <summary>
        /// 作成機能ID
        /// </summary>
        public const String CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        /// <summary>
        /// 更新者ID
        /// </summary>
        public const String UPDATE_USER_ID = "UPDATE_USER_ID";
        /// <summary>
        /// 更新機能ID
        /// </summary>
        public const String UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>
        /// 行バージョン
        /// </summary>
        public const String ROW_VERSION = "ROW_VERSION";

        #endregion テーブル、カラム名

        #region Define

        /// <summary>
        /// One shared, static definition of the table's 13 columns, with the DbType each value is
        /// bound as. The trailing comments give the SQL column type, so the INTEGER columns are
        /// bound as Decimal and match the decimal? key parameters of Select. The third argument is
        /// true only for CHECK_RULE_ID, ECTD_NUMBER, SEQUENCE_NUMBER and SEQUENCE, which are
        /// exactly the columns that Select and Delete filter by. CREATE_DATE and UPDATE_DATE are
        /// defined here, but none of this class's methods add a condition for them.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false)
            ,new DBDefine("UPDATE_DATE", DbType.DateTime2, false)
            ,new DBDefine(CHECK_RULE_ID, DbType.Decimal, true) // INTEGER
            ,new DBDefine(ECTD_NUMBER, DbType.String, true) // VARCHAR
            ,new DBDefine(SEQUENCE_NUMBER, DbType.Decimal, true) // INTEGER
            ,new DBDefine(SEQUENCE, DbType.Decimal, true) // INTEGER
            ,new DBDefine(SINGLE_VALIDATION_RESULT, DbType.String, false) // VARCHAR
            ,new DBDefine(ERROR_MESSAGE, DbType.String, false) // VARCHAR
            ,new DBDefine(CREATE_USER_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(CREATE_FUNCTION_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(UPDATE_USER_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(ROW_VERSION, DbType.Binary, false)// BINARY
            );
        #endregion Define

        #region Constructor

        /// <summary>
        /// VALIDATION_RESULTテーブルにアクセスするDAO。
        /// </summary>
        /// <param name="dbAccess">ＤＢアクセスクラス</param>
        public ValidationResultDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Passes this table's name and the static column list to the inherited members. The
            // list is static, so every ValidationResultDAO instance refers to the same
            // definitions.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #endregion Constructor

        /// <summary>
        /// 主キーによって検索する。
        /// </summary>
        /// <param name="checkRuleId">点検ルールID</param>
        /// <param name="ectdNumber">eCTD受付番号</param>
        /// <param name="sequenceNumber">連番</param>
        /// <param name="sequence">シーケンス</param>
        /// <returns>検索結果</returns>
        public MValidationResult Select(decimal? checkRuleId, string ectdNumber, decimal? sequenceNumber, decimal? sequence)
        {
            // The condition list is an instance field shared by all methods. Creating a new list
            // here keeps conditions from an earlier Update or Insert on this instance out of this
            // query.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(CHECK_RULE_ID, checkRuleId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, sequence));

            // selectBase runs against the conditions just added, so the four key values must be in
            // the list before this call.
            DataTable dt = this.selectBase();
            MValidationResult ret = null;
            // No matching row leaves ret as null, so callers must check for null. For example, a
            // key with no stored result gives dt.Rows.Count == 0, and the method returns null
            // without calling ConvDataRow.
            if (dt.Rows.Count > 0)
            {
                // Only the first row is converted. If the table returned 2 rows, Rows[1] would be
                // ignored. With the full four-column key, at most one row is expected.
                ret = ConvDataRow<MValidationResult>(dt.Rows[0]);
            }

            return ret;
        }

        /// <summary>
        /// 更新を行う。
        /// </summary>
        /// <param name="row">更新情報</param>
        /// <returns>更新件数</returns>
        public int Update(MValidationResult row)
        {
            // Adds the four key columns first and then every other column, in the order of the
            // define list, leaving out only CREATE_DATE and UPDATE_DATE: 11 conditions in all.
            // UpdateBase works from this list, so a column left out here is not written by this
            // method.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(SINGLE_VALIDATION_RESULT, row.SingleValidationResult));
            _conditionList.Add(new DBCondition(ERROR_MESSAGE, row.ErrorMessage));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // The literal "ROW_VERSION" is the same string as the ROW_VERSION constant, so it
            // names the same column. The value is row.RowVersion, which is the value carried on
            // the model row, such as one obtained from Select.
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
                

            // Returns the count produced by UpdateBase, the number of updated rows.
            return this.UpdateBase();
        }
        /// <summary>
        /// 登録を行う。
        /// </summary>
        /// <param name="row">登録情報</param>
        /// <returns>登録件数</returns>
        public int Insert(MValidationResult row)
        {
            // Builds the same 11 conditions as Update, in the same order, then hands them to
            // InsertBase. Any new column added to the define list must also be added here, or
            // Insert will not supply it.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(SINGLE_VALIDATION_RESULT, row.SingleValidationResult));
            _conditionList.Add(new DBCondition(ERROR_MESSAGE, row.ErrorMessage));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            return this.InsertBase();
        }

        /// <summary>
        /// 削除を行う。
        /// </summary>
        /// <param name="row">削除情報</param>
        /// <returns>削除件数</returns>
        public int Delete(MValidationResult row)
        {
            // Only the four key columns are used, so the non-key values in row have no effect on
            // which row is deleted. If no stored row has this key, the count returned by
            // DeleteBase covers no rows.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));

            return this.DeleteBase();
        }

        /// <summary>
        /// 登録編更新を行う。
        /// </summary>
        /// <param name="row">更新情報</param>
        /// <returns>更新件数</returns>
        public int InsertOrUpdate(MValidationResult row)
        {
            // The condition list is identical to Insert's. InsertOrUpdateBase, not this method,
            // decides whether the row is inserted or updated, and the method returns its count.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(SINGLE_VALIDATION_RESULT, row.SingleValidationResult));
            _conditionList.Add(new DBCondition(ERROR_MESSAGE, row.ErrorMessage));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            return this.InsertOrUpdateBase();
        }
    }
}
