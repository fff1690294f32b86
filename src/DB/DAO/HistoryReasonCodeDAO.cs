/*
 * Maps HISTORY_REASON_CODE onto NormalDAOBase. The constructor sets the table name and a static
 * list of 12 column definitions. Each method builds a new DBConditionList, stores it in the base
 * field _conditionList, and calls a base method that takes no arguments. Delete matches on CODE,
 * CODE_SYSTEM, ECTD_NUMBER and SEQUENCE_NUMBER, the four columns flagged true in the list. Select
 * also filters on APPLICATION_REFERENCE_ID, so Select takes five values where Delete takes four.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// HISTORY_REASON_CODEのデータアクセスオブジェクト。
    /// </summary>
    public class HistoryReasonCodeDAO : NormalDAOBase<MHistoryReasonCode>
    {
        #region テーブル名
        /// <summary>
        /// テーブル名
        /// </summary>
        const string TABLE = "HISTORY_REASON_CODE";
        #endregion

        #region 列定義
        /// <summary>
        /// コード
        /// </summary>
        public const string CODE = "CODE";
        /// <summary>
        /// コードシステム
        /// </summary>
        public const string CODE_SYSTEM = "CODE_SYSTEM";
        /// <summary>
        /// eCTD番号
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>
        /// シーケンス番号
        /// </summary>
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        /// <summary>
        /// 申請参照ID
        /// </summary>
        public const string APPLICATION_REFERENCE_ID = "APPLICATION_REFERENCE_ID";
        /// <summary>
        /// 作成ユーザーID
        /// </summary>
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        /// <summary>
        /// 作成機能ID
        /// </summary>
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        /// <summary>
        /// 更新ユーザーID
        /// </summary>
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        /// <summary>
        /// 更新機能ID
        /// </summary>
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>
        /// ROW_VERSION
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";
        #endregion

        #region パラメータ定義
        /// <summary>
        /// 列定義のリスト
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
                                new DBDefine[]{
                                    new DBDefine("CREATE_DATE", DbType.DateTime2,false)
                                    ,new DBDefine("UPDATE_DATE", DbType.DateTime2,false)
                                    ,new DBDefine("CODE", DbType.String,true)
                                    ,new DBDefine("CODE_SYSTEM", DbType.String,true)
                                    ,new DBDefine("ECTD_NUMBER", DbType.String,true)
                                    ,new DBDefine("SEQUENCE_NUMBER", DbType.Decimal,true)
                                    ,new DBDefine("APPLICATION_REFERENCE_ID", DbType.String,false)
                                    ,new DBDefine("CREATE_USER_ID", DbType.String,false)
                                    ,new DBDefine("CREATE_FUNCTION_ID", DbType.String,false)
                                    ,new DBDefine("UPDATE_USER_ID", DbType.String,false)
                                    ,new DBDefine("UPDATE_FUNCTION_ID", DbType.String,false)
                                    ,new DBDefine("ROW_VERSION", DbType.Binary,false)
                                }
                            );
        #endregion

        #region メソッド
        /// <summary>
        /// DAO初期化
        /// </summary>
        /// <param name="dbAccess">DBアクセスオブジェクト</param>
        public HistoryReasonCodeDAO(DBAccess dbAccess)
                                  : base(dbAccess)
        {
            // TableName comes from the private TABLE constant and is fixed for the life of the
            // instance, since nothing here assigns it again.
            TableName = TABLE;
            // Every instance shares the same static DefineParamList. CREATE_DATE and UPDATE_DATE
            // appear there, but no method in this class adds a condition for them.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// 1レコード選択
        /// </summary>
        /// <param name="code">コード</param>
        /// <param name="codeSystem">コードシステム</param>
        /// <param name="ectdNumber">eCTD番号</param>
        /// <param name="sequenceNumber">シーケンス番号</param>
        /// <param name="applicationReferenceId">申請参照ID</param>
        /// <returns>レコード</returns>
        public MHistoryReasonCode Select(string code,string codeSystem,string ectdNumber,decimal? sequenceNumber,string applicationReferenceId)
        {
            // Each call starts from an empty list, so conditions left in _conditionList by an
            // earlier call on this instance are replaced, not extended.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, code));
            condition.Add(new DBCondition(CODE_SYSTEM, codeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            // sequenceNumber is a nullable decimal and is passed as received, null included.
            condition.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            // APPLICATION_REFERENCE_ID is flagged false in DefineParamList, yet Select still
            // filters on it. A record that matches the four key columns but has a different
            // APPLICATION_REFERENCE_ID is not returned.
            condition.Add(new DBCondition(APPLICATION_REFERENCE_ID, applicationReferenceId));
            // The five conditions reach selectBase only through this field, so it has to be set
            // before the call below.
            base._conditionList = condition;

            // Only the row count and the first row of the returned DataTable are used.
            DataTable table = base.selectBase();
            MHistoryReasonCode ret = null;
            // No match leaves ret null. If more than one row matches, the rows after Rows[0] are
            // ignored.
            if (table.Rows.Count > 0)
            {
                // ConvDataRow converts the first DataRow into an MHistoryReasonCode.
                ret = ConvDataRow<MHistoryReasonCode>(table.Rows[0]);
            }
            // The result is either null or the first matching row converted to the model.
            return ret;
        }

        /// <summary>
        ///  レコード更新
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Update(MHistoryReasonCode row)
        {
            // Update passes all 10 named columns from the row; splitting them into match keys and
            // assigned values is UpdateBase's job.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            // APPLICATION_REFERENCE_ID is sent here as a plain column value alongside the others.
            condition.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // ROW_VERSION is a Binary column copied from the model like the rest.
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;

            // UpdateBase's count is returned directly.
            return base.UpdateBase();
        }

        /// <summary>
        /// レコード追加
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Insert(MHistoryReasonCode row)
        {
            // Insert builds the same 10 conditions as Update, in the same order. A column added to
            // the table has to be added here, in Update and in InsertOrUpdate.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            condition.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;

            // The count from InsertBase is returned as is.
            return base.InsertBase();
        }

        /// <summary>
        /// レコード削除
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Delete(MHistoryReasonCode row)
        {
            // Delete uses only the four columns flagged true and leaves out
            // APPLICATION_REFERENCE_ID, so its match is wider than Select's.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            // The key conditions are stored before DeleteBase runs, because DeleteBase takes no
            // arguments.
            base._conditionList = condition;

            // DeleteBase's count is passed straight to the caller.
            return base.DeleteBase();
        }

        /// <summary>
        /// レコード追加、無ければ更新
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int InsertOrUpdate(MHistoryReasonCode row)
        {
            // InsertOrUpdate sends the same full set of 10 conditions as Update and Insert.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            condition.Add(new DBCondition(APPLICATION_REFERENCE_ID, row.ApplicationReferenceId));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;
            // InsertOrUpdateBase decides between insert and update, and its count is returned
            // unchanged.
            return base.InsertOrUpdateBase();
        }
        #endregion
    }
}
