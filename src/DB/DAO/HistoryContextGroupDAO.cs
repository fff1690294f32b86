/*
 * Reads and writes rows of HISTORY_CONTEXT_GROUP, where a row is identified by CONTEXT_GROUP_ID
 * together with ECTD_NUMBER. Each method builds a DBConditionList, assigns it to the inherited
 * _conditionList field, and then calls the corresponding base operation. That field is shared
 * state on the instance, and every call replaces it before the base operation runs.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// 履歴コンテキストグループテーブルクラス
    /// </summary>
    /// <remarks>
    /// 履歴コンテキストグループの各カラムをアクセスする部品を提供する。
    /// </remarks>
    public class HistoryContextGroupDAO : NormalDAOBase<MHistoryContextGroup>
    {
        /// <summary>
        /// Table name passed to the base class. This table has no SEQUENCE_NUMBER column, so rows
        /// are matched on two values only.
        /// </summary>
        private const string TABLE = "HISTORY_CONTEXT_GROUP";
        public const string CONTEXT_GROUP_ID = "CONTEXT_GROUP_ID";
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        public const string ROW_VERSION = "ROW_VERSION";


        /// <summary>
        /// CONTEXT_GROUP_ID is typed Decimal here, matching the decimal? parameter of Select. The
        /// true flag marks the two columns that Select and Delete filter on. The two date columns
        /// get no condition anywhere in this class.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
                        new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                        new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                        new DBDefine("CONTEXT_GROUP_ID", DbType.Decimal, true),
                        new DBDefine("ECTD_NUMBER", DbType.String, true),
                        new DBDefine("CREATE_USER_ID", DbType.String, false),
                        new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
                        new DBDefine("UPDATE_USER_ID", DbType.String, false),
                        new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
                        new DBDefine("ROW_VERSION", DbType.Binary, false)
                    );

        /// <summary>
        /// Sets TableName and DefineList once, before any method can hand conditions to the base
        /// class.
        /// </summary>
        public HistoryContextGroupDAO(DBAccess dbAccess) : base(dbAccess)
        {
            TableName = TABLE;
            DefineList = DefineParamList;
        }


        /// <summary>
        /// A null contextGroupId or ectdNumber goes into its condition as given. If the query
        /// returns several rows, only the first is converted; if it returns none, the result is
        /// null.
        /// </summary>
        public MHistoryContextGroup Select(decimal? contextGroupId, string ectdNumber)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CONTEXT_GROUP_ID, contextGroupId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            // Must be set before selectBase runs, since the conditions reach it only through this
            // field.
            this._conditionList = conditionList;

            // SQLを実行
            DataTable ds = selectBase();

            MHistoryContextGroup row = null;
            if (ds.Rows.Count > 0)
            {
                row = ConvDataRow<MHistoryContextGroup>(ds.Rows[0]);
            }
            return row;
        }

        /// <summary>
        /// Passes seven values: the two identifying columns, the four user and function columns,
        /// and ROW_VERSION. The date columns are left out. Returns UpdateBase's result.
        /// </summary>
        public int Update(MHistoryContextGroup row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CONTEXT_GROUP_ID, row.ContextGroupId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            this._conditionList = conditionList;

            return this.UpdateBase();
        }

        /// <summary>
        /// Same seven conditions as Update; passes back InsertBase's return value.
        /// </summary>
        public int Insert(MHistoryContextGroup row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CONTEXT_GROUP_ID, row.ContextGroupId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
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
        /// Only the two identifying values of row are read.
        /// </summary>
        public int Delete(MHistoryContextGroup row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CONTEXT_GROUP_ID, row.ContextGroupId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            this._conditionList = conditionList;

            // SQLを実行
            return this.DeleteBase();
        }


        /// <summary>
        /// Same seven-column list as Insert; returns what InsertOrUpdateBase returns.
        /// </summary>
        public int InsertOrUpdate(MHistoryContextGroup row)
        {
            DBConditionList conditionList = new DBConditionList();
            conditionList.Add(new DBCondition(CONTEXT_GROUP_ID, row.ContextGroupId));
            conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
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
