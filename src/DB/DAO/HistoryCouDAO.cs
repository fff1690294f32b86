/*
 * Reads and writes rows of HISTORY_COU, each identified by COU_ID, ECTD_NUMBER and
 * SEQUENCE_NUMBER. Besides the user, function and row-version columns, each row carries
 * DOCUMENT_ID, STATUS_CODE, PRIORITY_NUMBER and UPDATE_MODE. Every method fills a new
 * DBConditionList, stores it in the inherited _conditionList field, and then calls the base
 * operation of the same kind. The methods differ mainly in how many columns they put in that list:
 * three for Select and Delete, twelve for Update, Insert and InsertOrUpdate.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// 履歴COUテーブルクラス
    /// </summary>
    /// <remarks>
    /// 履歴COUの各カラムをアクセスする部品を提供する。
    /// </remarks>
    public class HistoryCouDAO : NormalDAOBase<MHistoryCou>
    {
        /// <summary>
        /// Table name handed to the base class by the constructor. The constants that follow are
        /// the keys for every DBCondition built below.
        /// </summary>
        private const string TABLE = "HISTORY_COU";
        public const string COU_ID = "COU_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string DOCUMENT_ID = "DOCUMENT_ID";
        public const string STATUS_CODE = "STATUS_CODE";
        public const string PRIORITY_NUMBER = "PRIORITY_NUMBER";
        public const string UPDATE_MODE = "UPDATE_MODE";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";


        /// <summary>
        /// Fourteen column definitions shared by every instance. SEQUENCE_NUMBER and
        /// PRIORITY_NUMBER are Decimal, ROW_VERSION is Binary, and the true flag sits on the three
        /// columns used by Select and Delete. CREATE_DATE and UPDATE_DATE have entries, but no
        /// condition is ever built for them here.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
                        new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                        new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                        new DBDefine("COU_ID", DbType.String, true),
                        new DBDefine("ECTD_NUMBER", DbType.String, true),
                        new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
                        new DBDefine("DOCUMENT_ID", DbType.String, false),
                        new DBDefine("STATUS_CODE", DbType.String, false),
                        new DBDefine("PRIORITY_NUMBER", DbType.Decimal, false),
                        new DBDefine("UPDATE_MODE", DbType.String, false),
                        new DBDefine("CREATE_USER_ID", DbType.String, false),
                        new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
                        new DBDefine("UPDATE_USER_ID", DbType.String, false),
                        new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
                        new DBDefine("ROW_VERSION", DbType.Binary, false)
                    );

        /// <summary>
        /// Assigns the table name and definitions before any method runs; nothing else in this
        /// class changes them.
        /// </summary>
        public HistoryCouDAO(DBAccess dbAccess) : base(dbAccess)
        {
            TableName = TABLE;
            DefineList = DefineParamList;
        }


        /// <summary>
        /// Any of the three values may be null and is passed into its condition unchanged.
        /// </summary>
        public MHistoryCou Select(string couId, string ectdNumber, decimal? sequenceNumber)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(COU_ID, couId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            // The base query gets its conditions only from this field, so it must be assigned
            // first. Each call replaces the list left by the previous operation on this instance.
            this._conditionList = conditionList;

            // SQLを実行
            DataTable ds = selectBase();

            MHistoryCou row = null;
            // Zero rows give null; with several rows, only ds.Rows[0] is converted and the rest
            // are ignored.
            if (ds.Rows.Count > 0)
            {
                row = ConvDataRow<MHistoryCou>(ds.Rows[0]);
            }
            return row;
        }

        /// <summary>
        /// Sends twelve values: the three identifying columns, the four columns from DOCUMENT_ID to
        /// UPDATE_MODE, the four user and function columns, and ROW_VERSION. The date columns are
        /// not included. Returns UpdateBase's result unchanged.
        /// </summary>
        public int Update(MHistoryCou row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(COU_ID, row.CouId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            conditionList.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditionList.Add(new DBCondition(PRIORITY_NUMBER, row.PriorityNumber));
            conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = conditionList;

            return this.UpdateBase();
        }

        /// <summary>
        /// Same twelve columns in the same order as Update; returns InsertBase's result.
        /// </summary>
        public int Insert(MHistoryCou row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(COU_ID, row.CouId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            conditionList.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditionList.Add(new DBCondition(PRIORITY_NUMBER, row.PriorityNumber));
            conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditionList;

            // SQLを実行
            return this.InsertBase();
        }

        /// <summary>
        /// Reads only CouId, EctdNumber and SequenceNumber from row; its other values are not used.
        /// </summary>
        public int Delete(MHistoryCou row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(COU_ID, row.CouId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            this._conditionList = conditionList;

            // SQLを実行
            return this.DeleteBase();
        }


        /// <summary>
        /// Builds the same twelve-column list as Insert and Update and returns whatever
        /// InsertOrUpdateBase returns.
        /// </summary>
        public int InsertOrUpdate(MHistoryCou row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(COU_ID, row.CouId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(DOCUMENT_ID, row.DocumentId));
            conditionList.Add(new DBCondition(STATUS_CODE, row.StatusCode));
            conditionList.Add(new DBCondition(PRIORITY_NUMBER, row.PriorityNumber));
            conditionList.Add(new DBCondition(UPDATE_MODE, row.UpdateMode));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            this._conditionList = conditionList;

            // SQLを実行
            return this.InsertOrUpdateBase();
        }
    }
}
