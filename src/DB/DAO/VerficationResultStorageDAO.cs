/*
 * Maps rows of the VERFICATION_RESULT_STORAGE table to MVerficationResultStorage objects through
 * the inherited NormalDAOBase operations. Rows are keyed by ECTD_RECEPTION_NUMBER, SERIAL_NUMBER
 * and SUBMISSION_SERIAL_NUMBER. The constructor supplies the table name and a static definition of
 * 13 columns. Each public method first replaces the instance's _conditionList, fills it, and then
 * calls one base operation, so the list must be complete before that call. Select and Delete pass
 * only the three key columns, while Update, Insert and InsertOrUpdate pass all 11 columns other
 * than CREATE_DATE and UPDATE_DATE.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// VERFICATION_RESULT_STORAGEテーブルにアクセスするDAOクラス。
    /// </summary>
    public class VerficationResultStorageDAO : NormalDAOBase<MVerficationResultStorage>
    {
        #region テーブル、カラム名

        /// <summary>
        /// テーブル名
        /// </summary>
        private const String TABLE = "VERFICATION_RESULT_STORAGE";
        /// <summary>
        /// eCTD受付番号
        /// </summary>
        public const String ECTD_RECEPTION_NUMBER = "ECTD_RECEPTION_NUMBER";
        /// <summary>
        /// 管理番号
        /// </summary>
        public const String SERIAL_NUMBER = "SERIAL_NUMBER";
        /// <summary>
        /// 提出管理番号
        /// </summary>
        public const String SUBMISSION_SERIAL_NUMBER = "SUBMISSION_SERIAL_NUMBER";
        /// <summary>
        /// 初版改訂
        /// </summary>
        public const String FIRST_EDITION_REVISED = "FIRST_EDITION_REVISED";
        /// <summary>
        /// ライフサイクル種別
        /// </summary>
        public const String LIFE_CYCLE_TYPE = "LIFE_CYCLE_TYPE";
        /// <summary>
        /// 点検結果
        /// </summary>
        public const String VALIDATION_RESULT = "VALIDATION_RESULT";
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
        /// Static definition of the 13 columns and how each value is bound.
        /// SUBMISSION_SERIAL_NUMBER is BIGINT in the table but bound as Decimal, and decimal holds
        /// every BIGINT value exactly, up to 9,223,372,036,854,775,807. The third argument is true
        /// only for the three columns used as conditions by Select and Delete. CREATE_DATE and
        /// UPDATE_DATE are defined, but no method here adds a condition for them.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false)
            ,new DBDefine("UPDATE_DATE", DbType.DateTime2, false)
            ,new DBDefine(ECTD_RECEPTION_NUMBER, DbType.String, true) // VARCHAR
            ,new DBDefine(SERIAL_NUMBER, DbType.Decimal, true) // INTEGER
            ,new DBDefine(SUBMISSION_SERIAL_NUMBER, DbType.Decimal, true) // BIGINT
            ,new DBDefine(FIRST_EDITION_REVISED, DbType.String, false) // VARCHAR
            ,new DBDefine(LIFE_CYCLE_TYPE, DbType.String, false) // VARCHAR
            ,new DBDefine(VALIDATION_RESULT, DbType.String, false) // VARCHAR
            ,new DBDefine(CREATE_USER_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(CREATE_FUNCTION_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(UPDATE_USER_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(ROW_VERSION, DbType.Binary, false)// BINARY
            );
        #endregion Define

        #region Constructor

        /// <summary>
        /// VERFICATION_RESULT_STORAGEテーブルにアクセスするDAO。
        /// </summary>
        /// <param name="dbAccess">ＤＢアクセスクラス</param>
        public VerficationResultStorageDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Gives the inherited members the table name and the shared static column list. Every
            // instance of this DAO uses the same definitions.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #endregion Constructor

        /// <summary>
        /// 主キーによって検索する。
        /// </summary>
        /// <param name="ectdReceptionNumber">eCTD受付番号</param>
        /// <param name="serialNumber">管理番号</param>
        /// <param name="submissionSerialNumber">提出管理番号</param>
        /// <returns>検索結果</returns>
        public MVerficationResultStorage Select(string ectdReceptionNumber, decimal? serialNumber, decimal? submissionSerialNumber)
        {
            // Replaces the instance's condition list so that conditions left by an earlier call on
            // this DAO are not included in this three-key lookup.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, ectdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, serialNumber));
            _conditionList.Add(new DBCondition(SUBMISSION_SERIAL_NUMBER, submissionSerialNumber));

            // selectBase runs with only the three key conditions in the list.
            DataTable dt = this.selectBase();
            MVerficationResultStorage ret = null;
            // If no row matches, ret stays null and is returned as is. For example, a submission
            // serial number with no stored row gives Rows.Count == 0, so ConvDataRow is not
            // called.
            if (dt.Rows.Count > 0)
            {
                // Only the first returned row is converted. The full three-column key is expected
                // to match at most one row.
                ret = ConvDataRow<MVerficationResultStorage>(dt.Rows[0]);
            }

            return ret;
        }

        /// <summary>
        /// 更新を行う。
        /// </summary>
        /// <param name="row">更新情報</param>
        /// <returns>更新件数</returns>
        public int Update(MVerficationResultStorage row)
        {
            // Adds the three key columns and then the data and audit columns in the order of the
            // define list: 11 conditions in all. UpdateBase receives only these, so a column
            // missing from this list is not written by Update.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, row.EctdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, row.SerialNumber));
            _conditionList.Add(new DBCondition(SUBMISSION_SERIAL_NUMBER, row.SubmissionSerialNumber));
            _conditionList.Add(new DBCondition(FIRST_EDITION_REVISED, row.FirstEditionRevised));
            _conditionList.Add(new DBCondition(LIFE_CYCLE_TYPE, row.LifeCycleType));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // "ROW_VERSION" is the same string as the ROW_VERSION constant. The value is whatever
            // row.RowVersion holds, bound as Binary according to the define list.
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
                

            // Returns UpdateBase's count of updated rows.
            return this.UpdateBase();
        }
        /// <summary>
        /// 登録を行う。
        /// </summary>
        /// <param name="row">登録情報</param>
        /// <returns>登録件数</returns>
        public int Insert(MVerficationResultStorage row)
        {
            // Builds the same 11 conditions as Update, in the same order, for InsertBase. Update,
            // Insert, InsertOrUpdate and the define list have to be changed together when a column
            // is added.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, row.EctdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, row.SerialNumber));
            _conditionList.Add(new DBCondition(SUBMISSION_SERIAL_NUMBER, row.SubmissionSerialNumber));
            _conditionList.Add(new DBCondition(FIRST_EDITION_REVISED, row.FirstEditionRevised));
            _conditionList.Add(new DBCondition(LIFE_CYCLE_TYPE, row.LifeCycleType));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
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
        public int Delete(MVerficationResultStorage row)
        {
            // Only the three key columns are passed, so the non-key fields of row do not affect
            // which row DeleteBase removes.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, row.EctdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, row.SerialNumber));
            _conditionList.Add(new DBCondition(SUBMISSION_SERIAL_NUMBER, row.SubmissionSerialNumber));

            // The returned count covers no rows when no stored row has all three key values.
            return this.DeleteBase();
        }

        /// <summary>
        /// 登録編更新を行う。
        /// </summary>
        /// <param name="row">更新情報</param>
        /// <returns>更新件数</returns>
        public int InsertOrUpdate(MVerficationResultStorage row)
        {
            // The conditions are identical to Insert's. InsertOrUpdateBase decides between
            // inserting and updating, and this method returns its count.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, row.EctdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, row.SerialNumber));
            _conditionList.Add(new DBCondition(SUBMISSION_SERIAL_NUMBER, row.SubmissionSerialNumber));
            _conditionList.Add(new DBCondition(FIRST_EDITION_REVISED, row.FirstEditionRevised));
            _conditionList.Add(new DBCondition(LIFE_CYCLE_TYPE, row.LifeCycleType));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            return this.InsertOrUpdateBase();
        }
    }
}
