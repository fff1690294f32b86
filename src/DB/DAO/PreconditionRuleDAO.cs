/*
 * Maps rows of the PRECONDITION_RULE table to MPreconditionRule objects and back, using
 * NormalDAOBase. Each row links a check rule ID, a check function ID and an optional pre-check
 * function ID to a verification target string. The constructor gives the base class the table name
 * and the column types. Each method builds its conditions, stores them in the shared
 * _conditionList field, and then calls a base method that takes no arguments. Select and Delete
 * key on PRECONDITION_RULE_ID alone, while the write methods send all ten named columns.
 */
using lanvaRen.DB.Commons;
using DBAccess = lanvaRen.DB.BaseDAO.DB.DBAccess;
using MPreconditionRule = lanvaRen.DB.Model.MPreconditionRule;
using System;
using System.Data;

namespace lanvaRen.DB.DAO
{
  /// <summary>
  /// 前提条件ルールテーブル DAOクラス
  /// </summary>
  public class PreconditionRuleDAO : NormalDAOBase<MPreconditionRule> {
    #region テーブル名
    /// <summary>
    /// Assigned to TableName in the constructor below.
    /// </summary>
    private const string TABLE = "PRECONDITION_RULE";
    #endregion
    #region カラム名
    /// <summary>前提条件ルールID</summary>
    public const string PRECONDITION_RULE_ID = "PRECONDITION_RULE_ID";

    /// <summary>チェックルールID</summary>
    public const string CHECK_RULE_ID = "CHECK_RULE_ID";

    /// <summary>チェック実行関数ID</summary>
    public const string CHECK_FUNCTION_ID = "CHECK_FUNCTION_ID";

    /// <summary>検証対象</summary>
    public const string VERIFICATION_TARGET = "VERIFICATION_TARGET";

    /// <summary>チェック事前実行関数ID</summary>
    public const string PRE_CHECK_FUNCTION_ID = "PRE_CHECK_FUNCTION_ID";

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
    /// Twelve definitions shared by every instance. Only PRECONDITION_RULE_ID has true as its third
    /// argument. The three ID columns CHECK_RULE_ID, CHECK_FUNCTION_ID and PRE_CHECK_FUNCTION_ID
    /// are typed Decimal, while VERIFICATION_TARGET is a String. CREATE_DATE and UPDATE_DATE are
    /// defined but never given a value by this class. So writes carry ten conditions against twelve
    /// definitions.
    /// </summary>
    private static readonly DBDefineList DefineParamList = new DBDefineList(
      new DBDefine("CREATE_DATE", System.Data.DbType.DateTime2, false),
      new DBDefine("UPDATE_DATE", System.Data.DbType.DateTime2, false),
      new DBDefine("PRECONDITION_RULE_ID", DbType.Decimal, true),
      new DBDefine("CHECK_RULE_ID", DbType.Decimal, false),
      new DBDefine("CHECK_FUNCTION_ID", DbType.Decimal, false),
      new DBDefine("VERIFICATION_TARGET", DbType.String, false),
      new DBDefine("PRE_CHECK_FUNCTION_ID", DbType.Decimal, false),
      new DBDefine("CREATE_USER_ID", DbType.String, false),
      new DBDefine("CREATE_FUNCTION_ID", DbType.String, false),
      new DBDefine("UPDATE_USER_ID", DbType.String, false),
      new DBDefine("UPDATE_FUNCTION_ID", DbType.String, false),
      new DBDefine("ROW_VERSION", DbType.Binary, false)
      );
    #endregion


    /// <summary>PreconditionRuleDAO constructor</summary>
    public PreconditionRuleDAO(DBAccess dbAccess)
            : base(dbAccess)
    {
      // Set before any method call, so each base operation sees this table and these definitions.
      this.TableName = TABLE;
      this.DefineList = DefineParamList;
    }
    #region  取得用
    /// <summary>
    /// 単一レコード取得。
    /// </summary>
    public MPreconditionRule Select(decimal? preconditionRuleId)
    {
      // A fresh list is made per call, holding just the key condition.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PRECONDITION_RULE_ID, preconditionRuleId));
      // selectBase has no parameters, so this field is how it gets the key. The assignment has to
      // come first and is replaced by the next call on this instance.
      _conditionList = conditionList;

      DataTable dataTable = this.selectBase();
      MPreconditionRule row = null;

      // No match returns null. With several matches, only the first row becomes an
      // MPreconditionRule.
      if (dataTable.Rows.Count > 0)
      {
        row = this.ConvDataRow<MPreconditionRule>(dataTable.Rows[0]);
      }

      return row;
    }
    #endregion
    #region 更新用
      /// <summary>
    /// Update
    /// </summary>
    public int Update(MPreconditionRule row)
    {
      // Ten conditions, one for each name constant, in declaration order. Insert and
      // InsertOrUpdate use the identical list, so changing a column means changing all three and
      // DefineParamList.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId));
      conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
      conditionList.Add(new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId));
      conditionList.Add(new DBCondition(VERIFICATION_TARGET, row.VerificationTarget));
      // PreCheckFunctionId is added like the others. Whatever value the row holds, including none,
      // is passed on without a check here.
      conditionList.Add(new DBCondition(PRE_CHECK_FUNCTION_ID, row.PreCheckFunctionId));
      conditionList.Add(new DBCondition(CREATE_USER_ID, row.CreateUserId));
      conditionList.Add(new DBCondition(CREATE_FUNCTION_ID, row.CreateFunctionId));
      conditionList.Add(new DBCondition(UPDATE_USER_ID, row.UpdateUserId));
      conditionList.Add(new DBCondition(UPDATE_FUNCTION_ID, row.UpdateFunctionId));
      // RowVersion travels with the data columns as a normal condition.
      conditionList.Add(new DBCondition(ROW_VERSION, row.RowVersion));
      _conditionList = conditionList;

      return UpdateBase();
    }

    /// <summary>
    /// Insert
    /// </summary>
    public int Insert(MPreconditionRule row)
    {
      // Same ten conditions as Update, ending in InsertBase.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId));
      conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
      conditionList.Add(new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId));
      conditionList.Add(new DBCondition(VERIFICATION_TARGET, row.VerificationTarget));
      conditionList.Add(new DBCondition(PRE_CHECK_FUNCTION_ID, row.PreCheckFunctionId));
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
    public int Delete(MPreconditionRule row)
    {
      // Only the key is used, but the row object must exist. Reading PreconditionRuleId from a
      // null row throws NullReferenceException.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId));
      _conditionList = conditionList;

      return DeleteBase();
    }

    /// <summary>
    /// Insert or Update.
    /// </summary>
    public int InsertOrUpdate(MPreconditionRule row)
    {
      // Identical to the Insert list. Only the closing call to InsertOrUpdateBase differs.
      DBConditionList conditionList = new DBConditionList();
      conditionList.Add(new DBCondition(PRECONDITION_RULE_ID, row.PreconditionRuleId));
      conditionList.Add(new DBCondition(CHECK_RULE_ID, row.CheckRuleId));
      conditionList.Add(new DBCondition(CHECK_FUNCTION_ID, row.CheckFunctionId));
      conditionList.Add(new DBCondition(VERIFICATION_TARGET, row.VerificationTarget));
      conditionList.Add(new DBCondition(PRE_CHECK_FUNCTION_ID, row.PreCheckFunctionId));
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
