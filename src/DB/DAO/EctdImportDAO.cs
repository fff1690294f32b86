/*
 * Maps rows of the ECTD_IMPORT table to MEctdImport models and back, by giving the inherited
 * NormalDAOBase routines a column definition list and a per-call list of column/value pairs. The
 * constructor binds the table name and the static definition list to the instance. Each public
 * method then replaces the instance field _conditionList with a new list and at once calls one
 * base routine: selectBase, UpdateBase, InsertBase, DeleteBase or InsertOrUpdateBase. Select and
 * Delete supply only ECTD_NUMBER, SEQUENCE_NUMBER and SEQUENCE, while Update, Insert and
 * InsertOrUpdate supply all twenty columns that have a constant. Because _conditionList is shared
 * instance state, building it and making the base call must not interleave with another call on
 * the same object.
 */
using System;
using System.Data;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;

namespace lanvaRen.DB.DAO
{
    /// <summary>
    /// eCTD取込データ管理テーブル
    /// </summary>
    public class EctdImportDAO : NormalDAOBase<MEctdImport>
    {
        /// <summary>ECTD取込データ管理テーブル テーブル名</summary>
        private const string TABLE = "ECTD_IMPORT";
                             
        /// <summary>{eCTD文書番号},       Column variable Name </summary>
        public const string ECTD_NUMBER = "ECTD_NUMBER";
        /// <summary>{eCTD配信シーケンス番号},       Column variable Name </summary>
        public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        /// <summary>{eCTD配信シーケンス},       Column variable Name </summary>
        public const string SEQUENCE = "SEQUENCE";
        /// <summary>開始時間,       Column variable Name </summary>
        public const string START_TIME = "START_TIME";
        /// <summary>終了時間,       Column variable Name </summary>
        public const string END_TIME = "END_TIME";
        /// <summary>取り込み種別,       Column variable Name </summary>
        public const string CATEGORY = "CATEGORY";
        /// <summary>ステータス,       Column variable Name </summary>
        public const string STATUS = "STATUS";
        /// <summary>格納データ,       Column variable Name </summary>
        public const string DATA_COPY = "DATA_COPY";
        /// <summary>ファイルサイズ（バイト数）,       Column variable Name </summary>
        public const string FILE_SIZE = "FILE_SIZE";
        /// <summary>バリデーション結果,       Column variable Name </summary>
        public const string VALIDATION_RESULT = "VALIDATION_RESULT";
        /// <summary>UUID重複有無,       Column variable Name </summary>
        public const string UUID_DUPLICATED = "UUID_DUPLICATED";
        /// <summary>受信判定結果,       Column variable Name </summary>
        public const string RECEIPT_JUDGEMENT_RESULT = "RECEIPT_JUDGEMENT_RESULT";
        /// <summary>受信判定結果理由,       Column variable Name </summary>
        public const string RECEIPT_JUDGEMENT_REASON = "RECEIPT_JUDGEMENT_REASON";
        /// <summary>結果帳票格納ファイル,       Column variable Name </summary>
        public const string RESULT_REPORT_PATH = "RESULT_REPORT_PATH";
        /// <summary>試験情報読込結果,       Column variable Name </summary>
        public const string VALIDATE_STUDY_DATA = "VALIDATE_STUDY_DATA";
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
        /// Column definitions shared by every instance, since the field is static readonly. The
        /// third argument is true for exactly ECTD_NUMBER, SEQUENCE_NUMBER and SEQUENCE, the same
        /// three columns that Select and Delete supply. Only the two Boolean columns pass a fourth
        /// argument, also true. CREATE_DATE and UPDATE_DATE are defined here, but they have no
        /// constant above and no method below adds them to _conditionList. This class does not
        /// check the code values listed in the comments, such as STATUS 01 to 04 or
        /// VALIDATION_RESULT 01/02/03/99; it passes on whatever the model holds.
        /// </summary>
        private static readonly DBDefineList DefineParamList = new DBDefineList(
            // 作成日,行の作成日を格納する。
            new DBDefine("CREATE_DATE", DbType.DateTime2, false),
            // 更新日,行の更新日を格納する。
            new DBDefine("UPDATE_DATE", DbType.DateTime2, false),
            // {eCTD文書番号},eCTDに登録されている一意の番号。
            new DBDefine("ECTD_NUMBER", DbType.String, true), 
            // {eCTD配信シーケンス番号},ECTD配信のシーケンス番号
            new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, true),
            // {eCTD配信シーケンス},ECTD 配信のシーケンス番号。1 ... n。
            new DBDefine("SEQUENCE", DbType.Decimal, true),
            // 開始時間,取込開始時間
            new DBDefine("START_TIME", DbType.DateTime2, false),
            // 終了時間,取込終了時間
            new DBDefine("END_TIME", DbType.DateTime2, false),
            // 取り込み種別,取り込み種別。
            // 0：eCTD取り込み
            new DBDefine("CATEGORY", DbType.Decimal, false),
            // ステータス,取り込みの進行状態
            // 01：開始、02：DB登録中、03：ファイル配置中、04：完了
            new DBDefine("STATUS", DbType.String, false),
            // 格納データ,eCTD取込のパッケージングタイプ。
            // FILE：ファイル、ZIP：ZIP
            new DBDefine("DATA_COPY", DbType.String, false),
            // ファイルサイズ（バイト数）,ファイルサイズをバイト数で格納する。
            new DBDefine("FILE_SIZE", DbType.Decimal, false),
            // バリデーション結果,検証結果
            // 01：エラー、02：警告、03：情報、99：なし
            new DBDefine("VALIDATION_RESULT", DbType.String, false),
            // UUID重複有無,2重登録区別
            // 0：なし、1：あり
            new DBDefine("UUID_DUPLICATED", DbType.Boolean, false, true),
            // 受信判定結果,受信判定結果
            // 01：取り込み成功、02：取り込み失敗
            new DBDefine("RECEIPT_JUDGEMENT_RESULT", DbType.String, false),
            // 受信判定結果理由,受信判定結果理由
            new DBDefine("RECEIPT_JUDGEMENT_REASON", DbType.String, false),
            // 結果帳票格納ファイル,結果帳票格納ファイル
            new DBDefine("RESULT_REPORT_PATH", DbType.String, false),
            // 試験情報読込結果,試験情報読込結果
            new DBDefine("VALIDATE_STUDY_DATA", DbType.Boolean, false, true),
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
        /// eCTD取込データ管理テーブル SelectクエリData Access Object
        /// 主キー
        /// </summary>
        /// <param name="dbAccess">DBアクセスオブジェクト</param>
        public EctdImportDAO(DBAccess dbAccess) : base(dbAccess)
        {
            // Both properties are set here, so they are in place before any query method on this
            // instance is called.
            TableName = TABLE;
            DefineList = DefineParamList;
        }

        /// <summary>
        /// eCTD取込データ管理テーブル SELECTクエリ
        /// 主キー
        /// </summary>
        /// <param name="ectdNumber">{eCTD文書番号}</param>
        /// <param name="sequenceNumber">{eCTD配信シーケンス番号}</param>
        /// <param name="sequence">{eCTD配信シーケンス}</param>
        /// <returns>検索結果</returns>
        public MEctdImport Select(string ectdNumber, decimal? sequenceNumber, decimal? sequence)
        {
            // A new list replaces any list left by an earlier call, so no column from a previous
            // Update or Insert on this instance leaks into this lookup.
            _conditionList = new DBConditionList();
            // The key values go in as given: a null sequenceNumber or sequence is added to the
            // list like any other value.
            _conditionList.Add(new DBCondition(ECTD_NUMBER, ectdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, sequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, sequence));

            // The base select runs against the three conditions just built, and its Rows are
            // checked before any row is indexed.
            var dt = selectBase();
            MEctdImport ret = null;
            // With no matching row the method returns null instead of throwing, so callers must
            // test the result. With several rows, only Rows[0] is mapped. Example: Select("A1", 1,
            // 2) when no row has that key combination returns null.
            if (dt.Rows.Count > 0)
            {
                ret = ConvDataRow<MEctdImport>(dt.Rows[0]);
            }

            return ret;
        }

        /// <summary>
        /// eCTD取込データ管理テーブル UPDATEクエリ
        /// 主キー
        /// </summary>
        /// <param name="row">レコード（モデル）</param>
        /// <returns>処理結果　0:失敗、その他：成功</returns>
        public int Update(MEctdImport row)
        {
            // The three key columns come first, followed by every other column that has a
            // constant, each read from the matching model property. CREATE_DATE and UPDATE_DATE
            // are not included.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(START_TIME, row.StartTime));
            _conditionList.Add(new DBCondition(END_TIME, row.EndTime));
            _conditionList.Add(new DBCondition(CATEGORY, row.Category));
            _conditionList.Add(new DBCondition(STATUS, row.Status));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(FILE_SIZE, row.FileSize));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
            // UuidDuplicated and ValidateStudyData feed the two Boolean-typed definitions.
            _conditionList.Add(new DBCondition(UUID_DUPLICATED, row.UuidDuplicated));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_RESULT, row.ReceiptJudgementResult));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_REASON, row.ReceiptJudgementReason));
            _conditionList.Add(new DBCondition(RESULT_REPORT_PATH, row.ResultReportPath));
            _conditionList.Add(new DBCondition(VALIDATE_STUDY_DATA, row.ValidateStudyData));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // RowVersion is passed along with the other values. Whatever the model holds,
            // including a value read earlier by Select, is what reaches UpdateBase.
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            // The result of UpdateBase is returned directly.
            return UpdateBase();
        }

        /// <summary>
        /// eCTD取込データ管理テーブル INSERTクエリ
        /// 主キー
        /// </summary>
        /// <param name="row">レコード（モデル）</param>
        /// <returns>処理結果　0:失敗、その他：成功</returns>
        public int Insert(MEctdImport row)
        {
            // This list is identical to the ones in Update and InsertOrUpdate. A column added to
            // the table must be added to all three lists and to DefineParamList to be written.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(START_TIME, row.StartTime));
            _conditionList.Add(new DBCondition(END_TIME, row.EndTime));
            _conditionList.Add(new DBCondition(CATEGORY, row.Category));
            _conditionList.Add(new DBCondition(STATUS, row.Status));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(FILE_SIZE, row.FileSize));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
            _conditionList.Add(new DBCondition(UUID_DUPLICATED, row.UuidDuplicated));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_RESULT, row.ReceiptJudgementResult));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_REASON, row.ReceiptJudgementReason));
            _conditionList.Add(new DBCondition(RESULT_REPORT_PATH, row.ResultReportPath));
            _conditionList.Add(new DBCondition(VALIDATE_STUDY_DATA, row.ValidateStudyData));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            // RowVersion is sent on insert as well, with the model value as it stands.
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return InsertBase();
        }

        /// <summary>
        /// eCTD取込データ管理テーブル DELETEクエリ
        /// 主キー
        /// </summary>
        /// <param name="row">レコード（モデル）</param>
        /// <returns>処理結果　0:失敗、その他：成功</returns>
        public int Delete(MEctdImport row)
        {
            // Only the three key columns are supplied, so every other property of row plays no
            // part, including RowVersion.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));


            // The result of DeleteBase is returned directly; how a key that matches no row is
            // reported is left to DeleteBase.
            return DeleteBase();
        }

        /// <summary>
        /// eCTD取込データ管理テーブル InsertOrUpdateクエリ
        /// 主キー
        /// </summary>
        /// <param name="row">レコード（モデル）</param>
        /// <returns>処理結果　0:失敗、その他：成功</returns>
        public int InsertOrUpdate(MEctdImport row)
        {
            // These are the same twenty columns as Insert and Update. Whether a given key ends up
            // inserted or updated is left to InsertOrUpdateBase.
            _conditionList = new DBConditionList();
            _conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
            _conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
            _conditionList.Add(new DBCondition(SEQUENCE, row.Sequence));
            _conditionList.Add(new DBCondition(START_TIME, row.StartTime));
            _conditionList.Add(new DBCondition(END_TIME, row.EndTime));
            _conditionList.Add(new DBCondition(CATEGORY, row.Category));
            _conditionList.Add(new DBCondition(STATUS, row.Status));
            _conditionList.Add(new DBCondition(DATA_COPY, row.DataCopy));
            _conditionList.Add(new DBCondition(FILE_SIZE, row.FileSize));
            _conditionList.Add(new DBCondition(VALIDATION_RESULT, row.ValidationResult));
            _conditionList.Add(new DBCondition(UUID_DUPLICATED, row.UuidDuplicated));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_RESULT, row.ReceiptJudgementResult));
            _conditionList.Add(new DBCondition(RECEIPT_JUDGEMENT_REASON, row.ReceiptJudgementReason));
            _conditionList.Add(new DBCondition(RESULT_REPORT_PATH, row.ResultReportPath));
            _conditionList.Add(new DBCondition(VALIDATE_STUDY_DATA, row.ValidateStudyData));
            _conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
            _conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
            _conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
            _conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
            _conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));

            return InsertOrUpdateBase();
        }

    }
}
