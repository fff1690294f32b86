/*
 * Maps HISTORY_PRODUCT_CATEGORY onto NormalDAOBase in the same pattern. The constructor sets the
 * table name and a static column list, and each method fills a new DBConditionList, stores it in
 * _conditionList and calls a base method that takes no arguments. Unlike the two DAOs beside it,
 * this table identifies a row by a single decimal ID column. Select and Delete therefore use only
 * ID, while Update, Insert and InsertOrUpdate pass all 11 named columns.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// HISTORY_PRODUCT_CATEGORYのデータアクセスオブジェクト。
    /// </summary>
    public class HistoryProductCategoryDAO : NormalDAOBase<MHistoryProductCategory>
    {
        #region テーブル名
        /// <summary>
        /// テーブル名
        /// </summary>
        const string TABLE = "HISTORY_PRODUCT_CATEGORY";
        #endregion

        #region 列定義
        /// <summary>
        /// ID
        /// </summary>
        public const string ID = "ID";
        /// <summary>
        /// REVIEW_ID
        /// </summary>
        public const string REVIEW_ID = "REVIEW_ID";
        /// <summary>
        /// eCTD番号
        /// </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>
        /// シーケンス番号
        /// </summary>
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        /// <summary>
        /// コード
        /// </summary>
        public const string CODE = "CODE";
        /// <summary>
        /// コードシステム
        /// </summary>
        public const string CODE_SYSTEM = "CODE_SYSTEM";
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
                                    ,new DBDefine("ID", DbType.Decimal,true,true)
                                    ,new DBDefine("REVIEW_ID", DbType.String,false)
                                    ,new DBDefine("ECTD_NUMBER", DbType.String,false)
                                    ,new DBDefine("SEQUENCE_NUMBER", DbType.Decimal,false)
                                    ,new DBDefine("CODE", DbType.String,false)
                                    ,new DBDefine("CODE_SYSTEM", DbType.String,false)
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
        public HistoryProductCategoryDAO(DBAccess dbAccess)
                                  : base(dbAccess)
        {
            // The table name is set from the private constant before any method can run, and every
            // base call on this instance depends on it.
            TableName = TABLE;
            // The shared static list has 13 definitions: the 11 named columns plus CREATE_DATE and
            // UPDATE_DATE, which no method here adds as a condition. ID is the only entry flagged
            // true in the third argument, and the only one given a fourth argument, also true.
            DefineList = DefineParamList;
        }

        /// <summary>
        /// 1レコード選択
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>レコード</returns>
        public MHistoryProductCategory Select(decimal? id)
        {
            // Select filters on ID alone, so the result does not depend on REVIEW_ID, ECTD_NUMBER
            // or any other column.
            DBConditionList condition = new DBConditionList();
            // id is a nullable decimal and is passed as received, null included.
            condition.Add(new DBCondition(ID, id));
            base._conditionList = condition;

            // selectBase takes no arguments and reads the condition list stored one line earlier,
            // so the order of these two steps matters.
            DataTable table = base.selectBase();
            MHistoryProductCategory ret = null;
            // An ID with no row leaves ret null. When several rows come back, only the first is
            // converted.
            if (table.Rows.Count > 0)
            {
                // ConvDataRow maps the first DataRow onto an MHistoryProductCategory.
                ret = ConvDataRow<MHistoryProductCategory>(table.Rows[0]);
            }
            // Callers must check for null; this method throws nothing of its own for a missing ID.
            return ret;
        }

        /// <summary>
        ///  レコード更新
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Update(MHistoryProductCategory row)
        {
            // Update passes every named column, starting with ID. Which conditions locate the row
            // and which supply new values is decided by UpdateBase.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(ID, row.Id));
            condition.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // ROW_VERSION travels as a Binary value taken directly from the model, like the other
            // columns.
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;

            // The affected-row count from UpdateBase is passed straight through.
            return base.UpdateBase();
        }

        /// <summary>
        /// レコード追加
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Insert(MHistoryProductCategory row)
        {
            // Insert repeats Update's 11 conditions in the same order, so a column added to the
            // table has to be added in both places and in InsertOrUpdate.
            DBConditionList condition = new DBConditionList();
            // row.Id is sent on insert as well. The extra fourth DBDefine argument on ID is not
            // read anywhere in this class, so its effect is left to the base types.
            condition.Add(new DBCondition(ID, row.Id));
            condition.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;

            // InsertBase's count is returned without change.
            return base.InsertBase();
        }

        /// <summary>
        /// レコード削除
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int Delete(MHistoryProductCategory row)
        {
            // Delete needs only row.Id; every other property of the row is ignored.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(ID, row.Id));
            base._conditionList = condition;

            // The count from DeleteBase is returned as is.
            return base.DeleteBase();
        }

        /// <summary>
        /// レコード追加、無ければ更新
        /// </summary>
        /// <param name="row">レコード</param>
        /// <returns>影響行数</returns>
        public int InsertOrUpdate(MHistoryProductCategory row)
        {
            // InsertOrUpdate hands the base the same complete set of 11 conditions that Update and
            // Insert use.
            DBConditionList condition = new DBConditionList();
            condition.Add(new DBCondition(ID, row.Id));
            condition.Add(new DBCondition(REVIEW_ID, row.ReviewId));
            condition.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            condition.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            condition.Add(new DBCondition(CODE, row.Code));
            condition.Add(new DBCondition(CODE_SYSTEM, row.CodeSystem));
            condition.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            condition.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            condition.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            condition.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            condition.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            base._conditionList = condition;
            // InsertOrUpdateBase picks between insert and update; this method returns its count
            // unchanged.
            return base.InsertOrUpdateBase();
        }
        #endregion
    }
}
