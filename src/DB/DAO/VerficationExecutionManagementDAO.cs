/*
 * Reads and writes rows of the VERFICATION_EXECUTION_MANAGEMENT table as
 * MVerficationExecutionManagement objects through the inherited NormalDAOBase operations. The
 * table is keyed by ECTD_RECEPTION_NUMBER and SERIAL_NUMBER. The constructor supplies the table
 * name and a static definition of 16 columns. Every public method first replaces the instance's
 * _conditionList, fills it from its arguments or the model row, and then calls one base operation,
 * so the list must be complete before that call. Select and Delete pass only the two key columns,
 * while Update, Insert and InsertOrUpdate pass all columns except CREATE_DATE and UPDATE_DATE.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// VERFICATION_EXECUTION_MANAGEMENTテーブルにアクセスするDAOクラス。
    /// </summary>
    public class VerficationExecutionManagementDAO : NormalDAOBase<MVerficationExecutionManagement>
    {
        #region テーブル、カラム名

        /// <summary>
        /// テーブル名
        /// </summary>
        private const String TABLE = "VERFICATION_EXECUTION_MANAGEMENT";
        /// <summary>
        /// eCTD受付番号
        /// </summary>
        public const String ECTD_RECEPTION_NUMBER = "ECTD_RECEPTION_NUMBER";
        /// <summary>
        /// 管理番号
        /// </summary>
        public const String SERIAL_NUMBER = "SERIAL_NUMBER";
        /// <summary>
        /// 業務区分
        /// </summary>
        public const String BUSINESS_TYPE = "BUSINESS_TYPE";
        /// <summary>
        /// 申請日
        /// </summary>
        public const String APPLICATION_DATE = "APPLICATION_DATE";
        /// <summary>
        /// 点検モード
        /// </summary>
        public const String VERFICATION_MODE = "VERFICATION_MODE";
        /// <summary>
        /// PDF注釈点検
        /// </summary>
        public const String PDF_ANNOTATION_CHECK = "PDF_ANNOTATION_CHECK";
        /// <summary>
        /// 点検開始日時
        /// </summary>
        public const String VERFICATION_START_DATE = "VERFICATION_START_DATE";
        /// <summary>
        /// 点検終了日時
        /// </summary>
        public const String VERFICATION_END_DATE = "VERFICATION_END_DATE";
        /// <summary>
        /// データ複写
        /// </summary>
        public const String DATA_COPY = "DATA_COPY";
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
        /// Static definition of the table's 16 columns and their bind types. The trailing comments
        /// give the SQL type: SERIAL_NUMBER is INTEGER in the table but bound as Decimal, which
        /// matches the decimal? serialNumber parameter of Select. APPLICATION_DATE and the two
        /// verification dates are bound as DateTime2, like the row dates. The third argument is
        /// true only for ECTD_RECEPTION_NUMBER and SERIAL_NUMBER, the two columns that Select and
        /// Delete filter by. CREATE_DATE and UPDATE_DATE appear here, but no method in this class
        /// adds a condition for them.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false)
            ,new DBDefine("UPDATE_DATE", DbType.DateTime2, false)
            ,new DBDefine(ECTD_RECEPTION_NUMBER, DbType.String, true) // VARCHAR
            ,new DBDefine(SERIAL_NUMBER, DbType.Decimal, true) // INTEGER
            ,new DBDefine(BUSINESS_TYPE, DbType.String, false) // VARCHAR
            ,new DBDefine(APPLICATION_DATE, DbType.DateTime2, false) // DATETIME2
            ,new DBDefine(VERFICATION_MODE, DbType.String, false) // VARCHAR
            ,new DBDefine(PDF_ANNOTATION_CHECK, DbType.String, false) // VARCHAR
            ,new DBDefine(VERFICATION_START_DATE, DbType.DateTime2, false) // DATETIME2
            ,new DBDefine(VERFICATION_END_DATE, DbType.DateTime2, false) // DATETIME2
            ,new DBDefine(DATA_COPY, DbType.String, false) // VARCHAR
            ,new DBDefine(CREATE_USER_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(CREATE_FUNCTION_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(UPDATE_USER_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false) // VARCHAR
            ,new DBDefine(ROW_VERSION, DbType.Binary, false)// BINARY
            );
        #endregion Define

        #region Constructor

        /// <summary>
        /// VERFICATION_EXECUTION_MANAGEMENTテーブルにアクセスするDAO。
        /// </summary>
        /// <param name="dbAccess">ＤＢアクセスクラス</param>
        public VerficationExecutionManagementDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Gives the inherited members this table's name and the static column list. Because
            // the list is static, all instances of this DAO share one set of definitions.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        #endregion Constructor

        /// <summary>
        /// 主キーによって検索する。
        /// </summary>
        /// <param name="ectdReceptionNumber">eCTD受付番号</param>
        /// <param name="serialNumber">管理番号</param>
        /// <returns>検索結果</returns>
        public MVerficationExecutionManagement Select(string ectdReceptionNumber, decimal? serialNumber)
        {
            // _conditionList belongs to the instance and is reused by every method. Replacing it
            // here keeps the 14 conditions of a previous Update or Insert from being added to this
            // two-column lookup.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, ectdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, serialNumber));

            // selectBase runs with only the two key conditions in the list, so both values must be
            // added before this call.
            DataTable dt = this.selectBase();
            MVerficationExecutionManagement ret = null;
            // With no matching row, ret stays null and the method returns null instead of an empty
            // model. For example, a reception number with no row for the given serial number gives
            // Rows.Count == 0, and ConvDataRow is never called.
            if (dt.Rows.Count > 0)
            {
                // Only Rows[0] is converted to the model. The two key columns are expected to
                // identify at most one row, so any further rows would be ignored.
                ret = ConvDataRow<MVerficationExecutionManagement>(dt.Rows[0]);
            }

            return ret;
        }

        /// <summary>
        /// 更新を行う。
        /// </summary>
        /// <param name="row">更新情報</param>
        /// <returns>更新件数</returns>
        public int Update(MVerficationExecutionManagement row)
        {
            // Adds both key columns and then every data and audit column in the order of the
            // define list: 14 conditions in all, leaving out only CREATE_DATE and UPDATE_DATE.
            // UpdateBase receives exactly this list, so a column left out here, such as a newly
            // added one, is not written by Update.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, row.EctdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, row.SerialNumber));
            _conditionList.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            _conditionList.Add(new DBCondition(APPLICATION_DATE, row.ApplicationDate));
            _conditionList.Add(new DBCondition(VERFICATION_MODE, row.VerficationMode));
            _conditionList.Add(new DBCondition(PDF_ANNOTATION_CHECK, row.PdfAnnotationCheck));
            // The start and end dates are passed as they are on the model row. This method derives
            // neither value and does not check them against each other.
            _conditionList.Add(new DBCondition(VERFICATION_START_DATE, row.VerficationStartDate));
            _conditionList.Add(new DBCondition(VERFICATION_END_DATE, row.VerficationEndDate));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // The string "ROW_VERSION" has the same value as the ROW_VERSION constant, so this is
            // the row-version column from the define list, bound as Binary. Its value comes from
            // row.RowVersion as held on the model.
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
                

            // The int returned is UpdateBase's count of updated rows.
            return this.UpdateBase();
        }
        /// <summary>
        /// 登録を行う。
        /// </summary>
        /// <param name="row">登録情報</param>
        /// <returns>登録件数</returns>
        public int Insert(MVerficationExecutionManagement row)
        {
            // Builds the same 14 conditions as Update, in the same order. Keeping Update, Insert
            // and InsertOrUpdate in step matters when a column is added: each of the three lists
            // and the define list must be changed together.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, row.EctdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, row.SerialNumber));
            _conditionList.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            _conditionList.Add(new DBCondition(APPLICATION_DATE, row.ApplicationDate));
            _conditionList.Add(new DBCondition(VERFICATION_MODE, row.VerficationMode));
            _conditionList.Add(new DBCondition(PDF_ANNOTATION_CHECK, row.PdfAnnotationCheck));
            _conditionList.Add(new DBCondition(VERFICATION_START_DATE, row.VerficationStartDate));
            _conditionList.Add(new DBCondition(VERFICATION_END_DATE, row.VerficationEndDate));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));

            // Returns the count from InsertBase.
            return this.InsertBase();
        }

        /// <summary>
        /// 削除を行う。
        /// </summary>
        /// <param name="row">削除情報</param>
        /// <returns>削除件数</returns>
        public int Delete(MVerficationExecutionManagement row)
        {
            // Deletion uses only the two key columns, so the other fields of row do not narrow
            // which row is removed. A key that matches nothing makes the returned count cover no
            // rows.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, row.EctdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, row.SerialNumber));

            return this.DeleteBase();
        }

        /// <summary>
        /// 登録編更新を行う。
        /// </summary>
        /// <param name="row">更新情報</param>
        /// <returns>更新件数</returns>
        public int InsertOrUpdate(MVerficationExecutionManagement row)
        {
            // The conditions are the same as Insert's. Whether the row is inserted or an existing
            // row updated is left to InsertOrUpdateBase, and its count is returned.
            this._conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_RECEPTION_NUMBER, row.EctdReceptionNumber));
            _conditionList.Add(new DBCondition(SERIAL_NUMBER, row.SerialNumber));
            _conditionList.Add(new DBCondition(BUSINESS_TYPE, row.BusinessType));
            _conditionList.Add(new DBCondition(APPLICATION_DATE, row.ApplicationDate));
            _conditionList.Add(new DBCondition(VERFICATION_MODE, row.VerficationMode));
            _conditionList.Add(new DBCondition(PDF_ANNOTATION_CHECK, row.PdfAnnotationCheck));
            _conditionList.Add(new DBCondition(VERFICATION_START_DATE, row.VerficationStartDate));
            _conditionList.Add(new DBCondition(VERFICATION_END_DATE, row.VerficationEndDate));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition("ROW_VERSION", row.RowVersion));
            return this.InsertOrUpdateBase();
        }
    }
}
