/*
 * Maps the OFFLINE_HTML_PARTS_OUTPUT_FILE table to MOfflineHtmlPartsOutputFile using the same
 * pattern as EctdV3ImportDAO. The constructor binds the table name and a static definition list.
 * Each method replaces the inherited _conditionList before calling one NormalDAOBase method.
 * Select and Delete filter on ECTD_NUMBER and SEQUENCE_NUMBER only. Update, Insert and
 * InsertOrUpdate send all nine named columns from the model.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.DB.DAO
{
    public class OfflineHtmlPartsOutputFileDAO : NormalDAOBase<MOfflineHtmlPartsOutputFile>
    {
        #region カラム定義

        /// <summary>
        /// These column names are shared by the definition list and every DBCondition below.
        /// SEQUENCE_NUMBER has the same name as in EctdV3ImportDAO but is declared Decimal here
        /// rather than String.
        /// </summary>
        public const String ECTD_NUMBER = "ECTD_NUMBER";
        public const String SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const String ITEM_ORDER = "ITEM_ORDER";
        public const String ITEM_CODE = "ITEM_CODE";
        public const String CREATE_USER_ID = "CREATE_USER_ID";
        public const String CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const String UPDATE_USER_ID = "UPDATE_USER_ID";
        public const String UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const String ROW_VERSION = "ROW_VERSION";

        #endregion

        private const String TABLE = "OFFLINE_HTML_PARTS_OUTPUT_FILE";

        /// <summary>
        /// CREATE_DATE and UPDATE_DATE head the list without constants and get no value from any
        /// method here. Only ECTD_NUMBER and SEQUENCE_NUMBER carry true as the third argument,
        /// matching the two columns Select and Delete use. The list is static, so all instances
        /// share it.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            new DBDefine(ECTD_NUMBER, DbType.String, true),
            new DBDefine(SEQUENCE_NUMBER, DbType.Decimal, true),
            new DBDefine(ITEM_ORDER, DbType.String, false),
            new DBDefine(ITEM_CODE, DbType.String, false),
            new DBDefine(CREATE_USER_ID, DbType.String, false),
            new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(UPDATE_USER_ID, DbType.String, false),
            new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
            new DBDefine(ROW_VERSION, DbType.Binary, false)
        );

        #region メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OfflineHtmlPartsOutputFileDAO(DBAccess dbAccess) : base(dbAccess)
        {
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public MOfflineHtmlPartsOutputFile Select(string ectdNumber, decimal? sequenceNumber)
        {
            // A fresh list holds just the two lookup conditions. A null sequenceNumber is
            // forwarded unchanged, with no check here.
            _conditionList = new DBConditionList();
                _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
                _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));

            DataTable dt = selectBase();

            MOfflineHtmlPartsOutputFile retModel = null;
            // Returns null when no row matched, and converts only the first row when several did.
            if (dt.Rows.Count > 0)
            {
                retModel = ConvDataRow<MOfflineHtmlPartsOutputFile>(dt.Rows[0]);
            }

            return retModel;
        }

        /// <summary>
        /// Sends all nine named columns, ROW_VERSION included, in definition-list order. The int
        /// returned comes straight from UpdateBase.
        /// </summary>
        public int Update(MOfflineHtmlPartsOutputFile row)
        {
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(ITEM_ORDER, row.ItemOrder));
            _conditionList.Add(new DBCondition(ITEM_CODE, row.ItemCode));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return UpdateBase();
        }

        /// <summary>
        /// Uses the same nine columns as Update but passes them to InsertBase, with no existence
        /// check here.
        /// </summary>
        public int Insert(MOfflineHtmlPartsOutputFile row)
        {
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(ITEM_ORDER, row.ItemOrder));
            _conditionList.Add(new DBCondition(ITEM_CODE, row.ItemCode));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return InsertBase();
        }

        /// <summary>
        /// Only the two lookup columns are read from row, so its other properties do not affect
        /// this call.
        /// </summary>
        public int Delete(MOfflineHtmlPartsOutputFile row)
        {
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));

            return DeleteBase();
        }

        /// <summary>
        /// Mirrors Insert but ends in InsertOrUpdateBase. A new column must be added here, in
        /// Update, in Insert and in the definition list alike.
        /// </summary>
        public int InsertOrUpdate(MOfflineHtmlPartsOutputFile row)
        {
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(ITEM_ORDER, row.ItemOrder));
            _conditionList.Add(new DBCondition(ITEM_CODE, row.ItemCode));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return InsertOrUpdateBase();
        }

        #endregion

    }
}
