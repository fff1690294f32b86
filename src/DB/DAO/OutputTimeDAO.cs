/*
 * Maps rows of the OUTPUT_TIME table to MOutputTime objects and back, on top of NormalDAOBase. The
 * constructor gives the base class the table name and a column list with database types. Each
 * public method then builds a fresh DBConditionList from its argument, stores it in the shared
 * _conditionList field, and calls the matching base operation with no arguments. Select and Delete
 * put only OUTPUT_ID in the list. Update, Insert and InsertOrUpdate put in every column that has a
 * name constant.
 */
using lanvaRen.DB.Commons;
using DBAccess = lanvaRen.DB.BaseDAO.DB.DBAccess;
using MOutputTime = lanvaRen.DB.Model.MOutputTime;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
  /// <summary>
  /// 出力日管理テーブル DAOクラス
  /// </summary>
  public class OutputTimeDAO : NormalDAOBase<MOutputTime> {
    #region テーブル名
    /// <summary>
    /// Handed to the base class through TableName in the constructor.
    /// </summary>
    private const string TABLE = "OUTPUT_TIME";
    #endregion
    #region カラム名
    /// <summary>出力ID</summary>
    public const string OUTPUT_ID = "OUTPUT_ID";

    /// <summary>出力日時</summary>
    public const string OUTPUT_TIME = "OUTPUT_TIME";

    /// <summary>出力ユーザID</summary>
    public const string OUTPUT_USER_ID = "OUTPUT_USER_ID";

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
    /// Static and read-only, so one list is shared by every instance. It pairs each column name
    /// with its DbType. The third argument is true only for OUTPUT_ID. CREATE_DATE and UPDATE_DATE
    /// appear here but have no name constant, and this class never adds them to a condition list.
    /// So there are ten definitions but at most eight conditions.
    /// </summary>
    private static readonly DBDefineList DefineParamList = new DBDefineList(
      new DBDefine("CREATE_DATE", System.Data.DbType.DateTime2, false),
      new DBDefine("UPDATE_DATE", System.Data.DbType.DateTime2, false),
      new DBDefine("OUTPUT_ID", DbType.Decimal, true),
      new DBDefine("OUTPUT_TIME", DbType.DateTime2, false),
      new DBDefine("OUTPUT_USER_ID", DbType.String, false),
      new DBDefine("CREATE_USER_ID", DbType.String, false),
      new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
      new DBDefine("UPDATE_USER_ID", DbType.String, false),
      new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
      new DBDefine("ROW_VERSION", DbType.Binary, false)
      );
    #endregion


    /// <summary>OutputTimeDAO constructor</summary>
    public OutputTimeDAO(DBAccess dbAccess)
            : base(dbAccess)
    {
      // Both properties are set here, so each public method finds them assigned before it makes
      // its base call.
      this.TableName = TABLE;
      this.DefineList = DefineParamList;
    }
    #region  取得用
    /// <summary>
    /// 単一レコード取得。
    /// </summary>
    public MOutputTime Select(decimal? outputId)
    {
      // A new list is built on every call, so no condition from an earlier call is carried over.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(OUTPUT_ID, outputId));
      // The base calls below take no arguments, so the conditions reach them only through this
      // field. The assignment must therefore come first. Each call overwrites the field, so one
      // call's conditions last only until the next call on the same instance.
      _conditionList = conditionList;

      DataTable dataTable = this.selectBase();
      MOutputTime row = null;

      // An empty result gives null to the caller. When several rows come back, only the first is
      // converted and the rest are ignored.
      if (dataTable.Rows.Count > 0)
      {
        row = this.ConvDataRow<MOutputTime>(dataTable.Rows[0]);
      }

      return row;
    }
    #endregion
    #region 更新用
      /// <summary>
    /// Update
    /// </summary>
    public int Update(MOutputTime row)
    {
      // Update, Insert and InsertOrUpdate add the same eight columns in the same order. They
      // differ only in which base method they call at the end.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(OUTPUT_ID, row.OutputId));
      conditionList.Add(new DBCondition(OUTPUT_TIME, row.OutputTime));
      conditionList.Add(new DBCondition(OUTPUT_USER_ID, row.OutputUserId));
      conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
      conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
      conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
      conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
      // The row's RowVersion goes in as an ordinary condition next to the data columns.
      conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
      _conditionList = conditionList;

      return UpdateBase();
    }

    /// <summary>
    /// Insert
    /// </summary>
    public int Insert(MOutputTime row)
    {
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(OUTPUT_ID, row.OutputId));
      conditionList.Add(new DBCondition(OUTPUT_TIME, row.OutputTime));
      conditionList.Add(new DBCondition(OUTPUT_USER_ID, row.OutputUserId));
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
    public int Delete(MOutputTime row)
    {
      // Only the key is needed here. The row must still be non-null, because row.OutputId is read
      // first and a null row throws NullReferenceException.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(OUTPUT_ID, row.OutputId));
      _conditionList = conditionList;

      return DeleteBase();
    }

    /// <summary>
    /// Insert or Update.
    /// </summary>
    public int InsertOrUpdate(MOutputTime row)
    {
      // Same eight conditions as Update and Insert, finished with InsertOrUpdateBase instead.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(OUTPUT_ID, row.OutputId));
      conditionList.Add(new DBCondition(OUTPUT_TIME, row.OutputTime));
      conditionList.Add(new DBCondition(OUTPUT_USER_ID, row.OutputUserId));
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
