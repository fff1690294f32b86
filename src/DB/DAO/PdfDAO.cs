/*
 * Maps rows of the PDF table to MPdf objects and back, with the same pattern as the other DAOs
 * built on NormalDAOBase. The constructor fixes the table name and the typed column list. Every
 * public method then fills a new DBConditionList from its argument, places it in the shared
 * _conditionList field, and calls a parameterless base method. That field is the only link between
 * the two steps, so the order is fixed. Lookups and deletes use PDF_ID alone. Writes carry all
 * thirteen named columns, from PDF_ID through ROW_VERSION.
 */
using lanvaRen.DB.Commons;
using DBAccess = lanvaRen.DB.BaseDAO.DB.DBAccess;
using MPdf = lanvaRen.DB.Model.MPdf;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
  /// <summary>
  /// PDFテーブル DAOクラス
  /// </summary>
  public class PdfDAO : NormalDAOBase<MPdf> {
    #region テーブル名
    /// <summary>
    /// Given to the base class as TableName when the DAO is constructed.
    /// </summary>
    private const string TABLE = "PDF";
    #endregion
    #region カラム名
    /// <summary>pdfid</summary>
    public const string PDF_ID = "PDF_ID";

    /// <summary>ectd番号</summary>
    public const string ECTD_NUMBER = "ECTD_NUMBER";

    /// <summary>シーケンス番号</summary>
    public const string SEQUENCE_NUMBER = "SEQUENCE_NUMBER";

    /// <summary>PDFパス（eCTD格納先から掘り下げた位置からのパス）</summary>
    public const string PDF_FILE_PATH = "PDF_FILE_PATH";

    /// <summary>pdfのタイトル</summary>
    public const string PDF_TITLE = "PDF_TITLE";

    /// <summary>ORIGINAL ID　origのid属性値を設定</summary>
    public const string PDF_ORIGINAL_ID = "PDF_ORIGINAL_ID";

    /// <summary>MODIFIED ID　modifiedのid属性値を設定</summary>
    public const string PDF_MODIFIED_ID = "PDF_MODIFIED_ID";

    /// <summary>PDF_FILE_HREF　@href(マルチバイト文字変換後)を設定</summary>
    public const string PDF_FILE_HREF = "PDF_FILE_HREF";

    /// <summary>作成ユーザID</summary>
    public const string CREATE_USER_ID = "CREATE_USER_ID";

    /// <summary>作成機能ID</summary>
    public const string CREATE_FUNCTION_ID = "CREATE_FUNCTION_ID";

    /// <summary>更新ユーザID</summary>
    public const string UPDATE_USER_ID = "UPDATE_USER_ID";

    /// <summary>更新機能ID</summary>
    public const string UPDATE_FUNCTION_ID = "UPDATE_FUNCTION_ID";

    /// <summary>ROWVERSION</summary>
    public const string ROW_VERSION = "ROW_VERSION";

    #endregion
    #region パラメータ定義

    /// <summary>
    /// Shared, read-only column list with fifteen entries. PDF_ID is the only one whose third
    /// argument is true. SEQUENCE_NUMBER is typed Decimal, like PDF_ID, while the other descriptive
    /// columns are String. The two date entries at the top have no name constant and are never
    /// added by this class. So the write methods supply thirteen values against fifteen
    /// definitions.
    /// </summary>
    private static readonly DBDefineList DefineParamList = new DBDefineList(
      new DBDefine("CREATE_DATE", System.Data.DbType.DateTime2, false),
      new DBDefine("UPDATE_DATE", System.Data.DbType.DateTime2, false),
      new DBDefine("PDF_ID", DbType.Decimal, true),
      new DBDefine("ECTD_NUMBER", DbType.String, false),
      new DBDefine("SEQUENCE_NUMBER", DbType.Decimal, false),
      new DBDefine("PDF_FILE_PATH", DbType.String, false),
      new DBDefine("PDF_TITLE", DbType.String, false),
      new DBDefine("PDF_ORIGINAL_ID", DbType.String, false),
      new DBDefine("PDF_MODIFIED_ID", DbType.String, false),
      new DBDefine("PDF_FILE_HREF", DbType.String, false),
      new DBDefine("CREATE_USER_ID", DbType.String, false),
      new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
      new DBDefine("UPDATE_USER_ID", DbType.String, false),
      new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
      new DBDefine("ROW_VERSION", DbType.Binary, false)
      );
    #endregion


    /// <summary>PdfDAO constructor</summary>
    public PdfDAO(DBAccess dbAccess)
            : base(dbAccess)
    {
      // The table name and the definitions are set once per instance, before any method can run.
      this.TableName = TABLE;
      this.DefineList = DefineParamList;
    }
    #region  取得用
    /// <summary>
    /// 単一レコード取得。
    /// </summary>
    public MPdf Select(decimal? pdfId)
    {
      // For pdfId 5, this produces a one-entry list holding PDF_ID = 5. A null pdfId is added as
      // is, without any check here.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PDF_ID, pdfId));
      // This must come before selectBase, since that call receives no arguments and the list
      // reaches it only through the field. A later call on the same DAO replaces it.
      _conditionList = conditionList;

      DataTable dataTable = this.selectBase();
      MPdf row = null;

      // Returns null when nothing matches. If more than one row comes back, only Rows[0] is
      // converted.
      if (dataTable.Rows.Count > 0)
      {
        row = this.ConvDataRow<MPdf>(dataTable.Rows[0]);
      }

      return row;
    }
    #endregion
    #region 更新用
      /// <summary>
    /// Update
    /// </summary>
    public int Update(MPdf row)
    {
      // All thirteen named columns are added, in the same order as the constant declarations.
      // Insert and InsertOrUpdate repeat this list exactly. If a column is added to the table, all
      // three lists and DefineParamList have to change together.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PDF_ID, row.PdfId));
      conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
      conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
      conditionList.Add(new DBCondition(PDF_FILE_PATH, row.PdfFilePath));
      conditionList.Add(new DBCondition(PDF_TITLE, row.PdfTitle));
      conditionList.Add(new DBCondition(PDF_ORIGINAL_ID, row.PdfOriginalId));
      conditionList.Add(new DBCondition(PDF_MODIFIED_ID, row.PdfModifiedId));
      // PDF_FILE_HREF is stored separately from PDF_FILE_PATH. Each column takes its own property
      // from the row, so neither value is derived from the other here.
      conditionList.Add(new DBCondition(PDF_FILE_HREF, row.PdfFileHref));
      conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
      conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
      conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
      conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
      // RowVersion is passed along with the data columns rather than being left out.
      conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
      _conditionList = conditionList;

      return UpdateBase();
    }

    /// <summary>
    /// Insert
    /// </summary>
    public int Insert(MPdf row)
    {
      // Builds the same thirteen conditions as Update, but ends with InsertBase.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PDF_ID, row.PdfId));
      conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
      conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
      conditionList.Add(new DBCondition(PDF_FILE_PATH, row.PdfFilePath));
      conditionList.Add(new DBCondition(PDF_TITLE, row.PdfTitle));
      conditionList.Add(new DBCondition(PDF_ORIGINAL_ID, row.PdfOriginalId));
      conditionList.Add(new DBCondition(PDF_MODIFIED_ID, row.PdfModifiedId));
      conditionList.Add(new DBCondition(PDF_FILE_HREF, row.PdfFileHref));
      conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
      conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
      conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
      conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
      conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
      _conditionList = conditionList;

      return InsertBase();
    }

    /// <summary>
    /// Delete
    /// </summary>
    public int Delete(MPdf row)
    {
      // Deletion needs only the key, yet row itself must not be null. Reading row.PdfId on a null
      // row throws before any database call.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PDF_ID, row.PdfId));
      _conditionList = conditionList;

      return DeleteBase();
    }

    /// <summary>
    /// Insert or Update.
    /// </summary>
    public int InsertOrUpdate(MPdf row)
    {
      // Same thirteen-column list again. The only difference is the final call to
      // InsertOrUpdateBase.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PDF_ID, row.PdfId));
      conditionList.Add(new DBCondition(ECTD_NUMBER, row.EctdNumber));
      conditionList.Add(new DBCondition(SEQUENCE_NUMBER, row.SequenceNumber));
      conditionList.Add(new DBCondition(PDF_FILE_PATH, row.PdfFilePath));
      conditionList.Add(new DBCondition(PDF_TITLE, row.PdfTitle));
      conditionList.Add(new DBCondition(PDF_ORIGINAL_ID, row.PdfOriginalId));
      conditionList.Add(new DBCondition(PDF_MODIFIED_ID, row.PdfModifiedId));
      conditionList.Add(new DBCondition(PDF_FILE_HREF, row.PdfFileHref));
      conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
      conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
      conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
      conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
      conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
      _conditionList = conditionList;

      return InsertOrUpdateBase();
    }
    #endregion
  }
}
