/*
 * Reads and writes rows of HISTORY_APPLICATION_REFERENCE, where a row is picked out by
 * APPLICATION_REFERENCE_ID, ECTD_NUMBER and SEQUENCE_NUMBER together. Every public method takes
 * the same path. It builds a DBConditionList from its arguments or from the model row, stores it
 * in the inherited _conditionList field, then calls the matching base operation and returns its
 * result. The conditions reach the base class only through that shared field, so each call must
 * set it just before the base call, and each call overwrites whatever the previous one left there.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// 履歴提出アプリケーション関連文書情報テーブルクラス
    /// </summary>
    /// <remarks>
    /// 履歴提出アプリケーション関連文書情報の各カラムをアクセスする部品を提供する。
    /// </remarks>
    public class HistoryApplicationReferenceDAO : NormalDAOBase<MHistoryApplicationReference>
    {
        /// <summary>
        /// Table name given to the base class by the constructor. The column constants after it are
        /// the keys every DBCondition in this class uses, and they repeat the strings written in
        /// DefineParamList.
        /// </summary>
        private const string TABLE = "HISTORY_APPLICATION_REFERENCE";
        public const string APPLICATION_REFERENCE_ID = "APPLICATION_REFERENCE_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";


        /// <summary>
        /// Column definitions shared by all instances, each giving a column name, its DbType and a
        /// flag. The flag is true on exactly the three columns that Select and Delete filter on.
        /// CREATE_DATE and UPDATE_DATE are defined here, but they have no constant and no method in
        /// this class adds them as a condition.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
                        new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                        new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                        new DBDefine("APPLICATION_REFERENCE_ID", DbType.String, true),
                        new DBDefine("ECTD_NUMBER", DbType.String, true),
                        new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
                        new DBDefine("CREATE_USER_ID", DbType.String, false),
                        new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
                        new DBDefine("UPDATE_USER_ID", DbType.String, false),
                        new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
                        new DBDefine("ROW_VERSION", DbType.Binary, false)
                    );

        /// <summary>
        /// Assigns TableName and DefineList, the only place this class sets them, so both are in
        /// place before any method below stores its conditions and calls into the base class.
        /// </summary>
        public HistoryApplicationReferenceDAO(DBAccess dbAccess) : base(dbAccess)
        {
            TableName = TABLE;
            DefineList = DefineParamList;
        }


        /// <summary>
        /// Looks up one row by its three identifying values. Null values, including a null
        /// sequenceNumber, go into the conditions unchanged.
        /// </summary>
        public MHistoryApplicationReference Select(string applicationReferenceId, string ectdNumber, decimal? sequenceNumber)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, applicationReferenceId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            // The conditions reach selectBase only through this field, so assigning it after the
            // call would leave selectBase using the list from an earlier operation.
            this._conditionList = conditionList;

            // SQLを実行
            DataTable ds = selectBase();

            MHistoryApplicationReference row = null;
            // Only the first returned row is converted. Zero rows give null, and if three rows
            // came back, the second and third would be ignored.
            if (ds.Rows.Count > 0)
            {
                row = ConvDataRow<MHistoryApplicationReference>(ds.Rows[0]);
            }
            return row;
        }

        /// <summary>
        /// Sends eight values: the three identifying columns, the four user and function columns,
        /// and ROW_VERSION. The two date columns are not passed. Returns UpdateBase's integer
        /// result unchanged.
        /// </summary>
        public int Update(MHistoryApplicationReference row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = conditionList;

            return this.UpdateBase();
        }

        /// <summary>
        /// Uses the same eight columns as Update, in the same order, and returns what InsertBase
        /// returns.
        /// </summary>
        public int Insert(MHistoryApplicationReference row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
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
        /// Reads only the three identifying values from row; its other properties are not used.
        /// </summary>
        public int Delete(MHistoryApplicationReference row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            this._conditionList = conditionList;

            // SQLを実行
            return this.DeleteBase();
        }


        /// <summary>
        /// Builds the same eight-column list as Insert and Update and returns what
        /// InsertOrUpdateBase returns.
        /// </summary>
        public int InsertOrUpdate(MHistoryApplicationReference row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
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
