/*
 * Maps rows of the ECTD_RECEPTION_APPLICATION_CATEGORY table, which pair an ECTD_NUMBER with an
 * APPLICATION_CATEGORY_ID, to MEctdReceptionApplicationCategory models, in the same way as the
 * ECTD_IMPORT class above. The constructor binds the table name and the static definitions. Each
 * public method replaces _conditionList and then calls one inherited base routine. Select and
 * Delete supply only the two key columns, while Update, Insert and InsertOrUpdate supply all seven
 * columns that have a constant.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// eCTD受信申請区分テーブル
    /// </summary>
    public class EctdReceptionApplicationCategoryDAO : NormalDAOBase<MEctdReceptionApplicationCategory>
    {
        /// <summary>ECTD受信申請区分テーブル テーブル名</summary>
        private const string TABLE = "ECTD_RECEPTION_APPLICATION_CATEGORY";
                             
        /// <summary>{eCTD文書番号},       Column variable Name </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>申請区分ID,       Column variable Name </summary>
        public const string APPLICATION_CATEGORY_ID = "APPLICATION_CATEGORY_ID";
        /// <summary>作成ユーザID,       Column variable Name </summary>
        public const string CREATE_USER_ID = "CREATE_USER_ID";
        /// <summary>作成機能ID,       Column variable Name </summary>
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";
        /// <summary>更新ユーザID,       Column variable Name </summary>
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";
        /// <summary>更新機能ID,       Column variable Name </summary>
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";
        /// <summary>行バージョン,       Column variable Name </summary>
        public const string ROW_VERSION = "ROW_VERSION";

        /// <summary>
        /// Static column definitions. The third argument is true for ECTD_NUMBER and
        /// APPLICATION_CATEGORY_ID, the two columns that Select and Delete supply, and false for
        /// the rest. CREATE_DATE and UPDATE_DATE are defined but have no constant, and no method
        /// below adds them.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            // 作成日,行の作成日を格納する。
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            // 更新日,行の更新日を格納する。
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            // {eCTD文書番号},eCTDに登録されている一意の番号。
            new DBDefine("ECTD_NUMBER", DbType.String, true), 
            // 申請区分ID,受信申請の区分ID
            new DBDefine("APPLICATION_CATEGORY_ID", DbType.Decimal, true),
            // 作成ユーザID,作成ユーザーを保存します。
            new DBDefine("CREATE_USER_ID", DbType.String, false),
            // 作成機能ID,作成機能IDを保存します。
            new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
            // 更新ユーザID,更新ユーザーを保存します。
            new DBDefine("UPDATE_USER_ID", DbType.String, false),
            // 更新機能ID,更新機能IDを保存します。
            new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
            // 行バージョン,行バージョンを格納します。
            new DBDefine(ROW_VERSION, DbType.Binary, false)
        );

        /// <summary>
        /// eCTD受信申請区分テーブル SelectクエリData Access Object
        /// 主キー
        /// </summary>
        /// <param name="dbAccess">DBアクセスオブジェクト</param>
        public EctdReceptionApplicationCategoryDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Set once per instance, before any query method can use them.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// eCTD受信申請区分テーブル SELECTクエリ
        /// 主キー
        /// </summary>
        /// <param name="ectdNumber">{eCTD文書番号}</param>
        /// <param name="applicationCategoryId">申請区分ID</param>
        /// <returns>検索結果</returns>
        public MEctdReceptionApplicationCategory Select(string ectdNumber, decimal? applicationCategoryId)
        {
            // A new list for each call, so nothing from an earlier Update or Insert on this
            // instance is carried into the lookup. A null applicationCategoryId is added like any
            // other value.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            _conditionList.Add(new DBCondition(APPLICATION_CATEGORY_ID, applicationCategoryId));

            var dt = selectBase();
            MEctdReceptionApplicationCategory ret = null;
            // No match gives null, and several matches give only Rows[0]. Example: Select("A1", 5)
            // when only the pair ("A1", 6) exists returns null.
            if (dt.Rows.Count > 0)
            {
                ret = ConvDataRow<MEctdReceptionApplicationCategory>(dt.Rows[0]);
            }

            return ret;
        }

        /// <summary>
        /// eCTD受信申請区分テーブル UPDATEクエリ
        /// 主キー
        /// </summary>
        /// <param name="row">レコード（モデル）</param>
        /// <returns>処理結果　0:失敗、その他：成功</returns>
        public int Update(MEctdReceptionApplicationCategory row)
        {
            // Both key columns, the four audit ID columns and ROW_VERSION are read from the model;
            // the two date columns are left out. Insert and InsertOrUpdate build the same
            // seven-entry list, so a new column must be added to all three lists and to
            // DefineParamList.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(APPLICATION_CATEGORY_ID, row.ApplicationCategoryId));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // RowVersion is passed as the model holds it, so a row obtained from Select carries
            // its stored value here; this method does not change it.
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return UpdateBase();
        }

        /// <summary>
        /// eCTD受信申請区分テーブル INSERTクエリ
        /// 主キー
        /// </summary>
        /// <param name="row">レコード（モデル）</param>
        /// <returns>処理結果　0:失敗、その他：成功</returns>
        public int Insert(MEctdReceptionApplicationCategory row)
        {
            // Same seven columns, in the same order, as Update.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(APPLICATION_CATEGORY_ID, row.ApplicationCategoryId));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return InsertBase();
        }

        /// <summary>
        /// eCTD受信申請区分テーブル DELETEクエリ
        /// 主キー
        /// </summary>
        /// <param name="row">レコード（モデル）</param>
        /// <returns>処理結果　0:失敗、その他：成功</returns>
        public int Delete(MEctdReceptionApplicationCategory row)
        {
            // Only the two key columns are supplied; the audit IDs and RowVersion in row play no
            // part in the delete.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(APPLICATION_CATEGORY_ID, row.ApplicationCategoryId));


            return DeleteBase();
        }

        /// <summary>
        /// eCTD受信申請区分テーブル InsertOrUpdateクエリ
        /// 主キー
        /// </summary>
        /// <param name="row">レコード（モデル）</param>
        /// <returns>処理結果　0:失敗、その他：成功</returns>
        public int InsertOrUpdate(MEctdReceptionApplicationCategory row)
        {
            // Same list as Insert and Update; whether this key is inserted or updated is left to
            // InsertOrUpdateBase.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(APPLICATION_CATEGORY_ID, row.ApplicationCategoryId));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return InsertOrUpdateBase();
        }

    }
}
