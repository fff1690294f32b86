/*
 * Reads and writes rows of a table keyed on the pair CV_ID and COU_CD_CODE_VALUE, working through
 * the shared DAO base. The constructor gives the base the table name and a static list of eleven
 * columns with their DbTypes, in which both key columns, and only they, carry the true flag. Every
 * method builds a new DBConditionList, assigns it to the inherited _conditionList field and then
 * calls a parameterless base operation, so the assignment has to come first. Select and Delete
 * match on both key columns, while Update, Insert and InsertOrUpdate pass all nine row-backed
 * columns.
 */
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// 国コード-関連キーワードテーブル
    /// </summary>
    public class CouKeywordRelatedDAO : NormalDAOBase<MCouKeywordRelated>
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private const string TABLE = "COU_KEYWORD_RELATED";
        /// <summary>
        /// カラム名
        /// </summary> 
        public const string CV_ID = "CV_ID";                    // Controlled Vocabulary ID
        /// <summary>
        /// CV_ID is Decimal and COU_CD_CODE_VALUE is String in the definition list, which is why
        /// Select takes a decimal? and a string. Select and Delete always include both.
        /// </summary>
        public const string COU_CD_CODE_VALUE = "COU_CD_CODE_VALUE";          // 国コードコードバリュー
        public const string RELATED_KEYWORD_TYPE = "RELATED_KEYWORD_TYPE";       // 関連キーワード種類
        /// <summary>
        /// RELATED_KEYWORD_TYPE and OPTIONALITY are String columns written from the row but never
        /// used as a Select or Delete condition.
        /// </summary>
        public const string OPTIONALITY = "OPTIONALITY";                // Optionality
        public const string CREATE_USER_ID = "CREATE_USER_ID";             // 作成ユーザーID
        public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";         // 作成機能ID
        public const string UPDATE_USER_ID = "UPDATE_USER_ID";             // 更新ユーザーID
        public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";         // 更新機能ID
        /// <summary>
        /// ROW_VERSION is Binary in the definition list and is passed through from row.RowVersion
        /// unchanged.
        /// </summary>
        public const string ROW_VERSION = "ROW_VERSION";                 // 行バージョン

        /// <summary>
        /// DBアクセスデータ
        /// </summary>
        private static readonly DBDefineList DefineParamList =
            new DBDefineList(
                new DBDefine("CREATE_DATE", DbType.DateTime2, false),
                new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
                new DBDefine(CV_ID, DbType.Decimal, true),
                new DBDefine(COU_CD_CODE_VALUE, DbType.String, true),
                new DBDefine(RELATED_KEYWORD_TYPE, DbType.String, false),
                new DBDefine(OPTIONALITY, DbType.String, false),
                new DBDefine(CREATE_USER_ID, DbType.String, false),
                new DBDefine(CREATE_FUNCTION_ID, DbType.String, false),
                new DBDefine(UPDATE_USER_ID, DbType.String, false),
                new DBDefine(UPDATE_FUNCTION_ID, DbType.String, false),
                new DBDefine(ROW_VERSION, DbType.Binary, false)
            );

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CouKeywordRelatedDAO(DBAccess dbAccess) : base(dbAccess)
        {
            //テーブル名定義
            TableName = TABLE;
            //条件カラム定義セット
            DefineList = DefineParamList;
        }

        /// <summary>
        /// 国コード-関連キーワードの取得
        /// </summary>
        /// <returns>国コード-関連キーワード</returns>
        public MCouKeywordRelated Select(decimal? cvId, string couCdCodeValue)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // Neither key part is checked, so a null cvId is wrapped in its condition just like a
            // value.
            cond.Add(new DBCondition(CV_ID, cvId));
            cond.Add(new DBCondition(COU_CD_CODE_VALUE, couCdCodeValue));
            // The parameterless selectBase receives both key conditions only through this field,
            // which replaces any list left by an earlier call on this instance.
            _conditionList = cond;

            //SQLの実行
            DataTable tbl = selectBase();
            // Stays null when no row matches, so the caller gets null rather than an exception.
            MCouKeywordRelated data = null;
            // Only row 0 is converted. If the key pair matched several rows, the rest are dropped
            // in whatever order selectBase returned them.
            if (tbl.Rows.Count > 0)
            {
                //１行目のデータを取得
                data = ConvDataRow<MCouKeywordRelated>(tbl.Rows[0]);
            }
            return data;
        }


        /// <summary>
        /// 国コード-関連キーワードテープルを更新する。
        /// </summary>
        /// <param name="row">更新情報を設定したレコード</param>
        /// <returns>結果</returns>
        public int Update(MCouKeywordRelated row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // A null row throws NullReferenceException here before any database call. These nine
            // conditions are repeated in Insert and InsertOrUpdate, so a new column must be added
            // to all three and to the definition list.
            cond.Add(new DBCondition(CV_ID, row.CvId));
            cond.Add(new DBCondition(COU_CD_CODE_VALUE, row.CouCdCodeValue));
            cond.Add(new DBCondition(RELATED_KEYWORD_TYPE, row.RelatedKeywordType));
            cond.Add(new DBCondition(OPTIONALITY, row.Optionality));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            // CREATE_DATE and UPDATE_DATE are in the definition list, but this method gives them
            // no condition.
            _conditionList = cond;

            // UpdateBase's result is returned as is, and zero is not treated as an error.
            return UpdateBase();
        }


        /// <summary>
        /// 国コード-関連キーワードの追加
        /// </summary>
        /// <param name="row">追加情報を設定したレコード</param>
        /// <returns>insertの戻り値</returns>
        public int Insert(MCouKeywordRelated row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Same nine conditions as Update; only InsertBase differs.
            cond.Add(new DBCondition(CV_ID, row.CvId));
            cond.Add(new DBCondition(COU_CD_CODE_VALUE, row.CouCdCodeValue));
            cond.Add(new DBCondition(RELATED_KEYWORD_TYPE, row.RelatedKeywordType));
            cond.Add(new DBCondition(OPTIONALITY, row.Optionality));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = cond;

            //国コード-関連キーワードの追加
            return InsertBase();
        }

        /// <summary>
        /// 国コード-関連キーワードテーブルの指定行の削除
        /// </summary>
        /// <param name="row">削除するレコード</param>
        /// <returns>変更行数を返却。</returns>
        public int Delete(MCouKeywordRelated row)
        {
            // 抽出条件
            DBConditionList cond = new DBConditionList();
            // Delete uses both key parts, matching Select, and the keyword type, optionality and
            // RowVersion of row are ignored.
            cond.Add(new DBCondition(CV_ID, row.CvId));
            cond.Add(new DBCondition(COU_CD_CODE_VALUE, row.CouCdCodeValue));
            _conditionList = cond;

            return DeleteBase();
        }

        /// <summary>
        /// 国コード-関連キーワードの更新
        /// </summary>
        /// <param name="row">更新情報を設定したレコード</param>
        /// <returns>結果</returns>
        public int InsertOrUpdate(MCouKeywordRelated row)
        {
            //抽出条件
            DBConditionList cond = new DBConditionList();
            // Same conditions again. Whether the row is inserted or updated is decided inside
            // InsertOrUpdateBase.
            cond.Add(new DBCondition(CV_ID, row.CvId));
            cond.Add(new DBCondition(COU_CD_CODE_VALUE, row.CouCdCodeValue));
            cond.Add(new DBCondition(RELATED_KEYWORD_TYPE, row.RelatedKeywordType));
            cond.Add(new DBCondition(OPTIONALITY, row.Optionality));
            cond.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            cond.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            cond.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            cond.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            cond.Add(new DBCondition(ROW_VERSION, row.RowVersion));
            _conditionList = cond;

            //国コード-関連キーワードの更新
            return InsertOrUpdateBase();
        }
    }
}
