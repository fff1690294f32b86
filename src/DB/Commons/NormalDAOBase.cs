/*
 * Generic base for table DAOs that turns a column definition list and a list of column/value
 * conditions into SELECT, INSERT, UPDATE, DELETE and insert-or-update statements, then runs them
 * through the inherited command helpers. A subclass sets TableName and DefineList, assigns
 * _conditionList before each call, then invokes one of the *Base methods, which read that shared
 * field. Values are bound under placeholders named after their columns, except that most builders
 * write DateTime values into the SQL as quoted literals. Selected rows are mapped back onto model
 * properties by matching names with underscores removed and case ignored.
 */
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Builder;
using lanvaRen.DB.Extend.DataTable;
using lanvaRen.DB.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace lanvaRen.DB.Commons
{
    /// <summary>
    /// データベースアクセス汎用クラスに依存するクラスのための基底クラスです。
    /// </summary>
    public class NormalDAOBase<TDBModel> : Ectdv4DAO where TDBModel : ModelBase, new()
    {
        #region Constant

        /// <summary>
        /// 更新用のフォーマット定義
        /// </summary>
        protected const string UPDATE = "update {0} set {1} {2}";

        /// <summary>
        /// 登録用のフォーマット定義
        /// </summary>
        protected const string INSERT = "insert into {0} ({1}) values ({2})";

        /// <summary>
        /// 削除用フォーマット定義
        /// </summary>
        protected const string DELETE = "delete from {0} {1}";


        /// <summary>
        /// 登録または更新用フォーマット定義
        /// </summary>
        protected const string INSERT_OR_UPDATE = "insert into {0} ({1}) values ({2}) on duplicate key update {3}";

        /// <summary>
        /// バインド変数
        /// </summary>
        private const string BIND_FORMAT = "P{0:D3}";

        /// <summary>
        /// バインド変数
        /// </summary>
        private const string CREATE_USERID = "CREATE_USER_ID";

        /// <summary>
        /// ロックナンバー
        /// </summary>
        public const string ROWVERSION = "ROW_VERSION";

        /// <summary>
        /// 登録日
        /// </summary>
        public const string CREATE_DATE = "CREATE_DATE";

        /// <summary>
        /// 登録日(sql)
        /// </summary>
        protected const DbType CREATE_DATE__DbType = DbType.DateTime2;

        /// <summary>
        /// 更新日
        /// </summary>
        public const string UPDATE_DATE = "UPDATE_DATE";

        /// <summary>
        /// 更新日(sql)
        /// </summary>
        protected const DbType UPDATE_DATE__DbType = DbType.DateTime2;

        /// <summary>
        /// Insert成功
        /// </summary>
        public const int RC_OK_INSERT = 1;

        /// <summary>
        /// Update成功
        /// </summary>
        public const int RC_OK_UPDATE = 2;
        #endregion

        #region Ectdv4DAOのdefind

        /// <summary>
        /// 登録日のカラムを作成して返します。
        /// </summary>
        /// <returns>カラム</returns>
        protected override ColumnParameter CreateInsertDateColumn()
        {
            // Only the name and DateTime2 type are set here; no value is assigned.
            return new ColumnParameter
            {
                Name = CREATE_DATE,
                DbType = DbType.DateTime2
            };
        }
        /// <summary>
        /// 更新日のカラムを作成して返します。
        /// </summary>
        /// <returns>カラム</returns>
        protected override ColumnParameter CreateUpdateDateColumn()
        {
            // CreateCommandUpd and CreateCommandInsOrUpd write an UPDATE_DATE placeholder into
            // their SQL without adding it to the parameter list they return, so a parameter under
            // this name has to supply it.
            return new ColumnParameter
            {
                Name = UPDATE_DATE,
                DbType = DbType.DateTime2
            };
        }
        #endregion

        #region Lock用

        /// <summary>
        /// テーブルロック用のクエリ
        /// </summary>
        public string SQL_LOCK_TABLE = "SELECT COUNT(*) FROM {0} FOR UPDATE;";
        #endregion

        #region テーブル名

        /// <summary>
        /// テーブル名
        /// </summary>
        public virtual string TableName { get; protected set; } = "dummy";
        #endregion

        /// <summary>
        /// where条件を定義したDictです。 デフォルトのwhere条件として使用できます。
        /// </summary>
        protected DBConditionList _conditionList = new DBConditionList();

        /// <summary>
        /// カラムの定義をもったリストです。
        /// </summary>
        public DBDefineList DefineList { get; set; } = new DBDefineList();
        /// <summary>
        /// コンストラクト
        /// </summary>
        /// <param name="dba">Daoに接続済みのDBAccess</param>
        public NormalDAOBase(BaseDAO.DB.DBAccess dba)
            : base(dba)
        {
            // NOP
        }

        /// <summary>
        /// SELECT文を実行します。 whereとカラム名は指定することができます。 指定されなかったカラム名はSELECT *とします。
        /// </summary>
        /// <returns>DataTable</returns>
        protected DataTable selectBase()
        {
            // Uses the shared _conditionList as the WHERE terms, every column in DefineList and no
            // row limit.
            return SelectBase(this._conditionList);
        }

        /// <summary>
        /// SELECT文を実行します。 whereとカラム名は指定することができます。 指定されなかったカラム名はSELECT *とします。
        /// </summary>
        /// <param name="where">SQL WHERE句</param>
        /// <param name="columns">SELECT対象のカラム</param>
        /// <param name="limit">取得行数の制限。未指定時は無制限</param>
        /// <returns>DataTable</returns>
        protected DataTable SelectBase(DBConditionList where = null, IEnumerable<string> columns = null, int? limit = null)
        {
            if (where == null)
            {
                where = new DBConditionList();
            }
            if (columns == null)
            {
                // With no explicit columns, every defined column is selected by name rather than
                // with *.
                columns = this.DefineList.Select(definition => definition.ColumnName);
            }

            QueryBuilder<TDBModel> sqlBuilder = new QueryBuilder<TDBModel>(this)
            {
                WhereConditions = where,
                SelectColumns = columns,
            };
            // The limit becomes TOP for SQL Server and LIMIT for SQLite; for any other DBAccess
            // type it is not applied, and all matching rows come back.
            if (this.dbAccess is SQLServerDBAccess)
            {
                sqlBuilder.Top = limit;
            }
            else if (this.dbAccess is SQLiteDBAccess)
            {
                sqlBuilder.Limit = limit;
            }

            // The builder returns both the SQL text and the parameters to bind, and both go to the
            // inherited Select.
            QueryResult q = sqlBuilder.GetQueryString();

            DbCommand cmd = this.CreateDbCommand(q.Query);
            return this.Select(cmd, q.Parameters);
        }

        /// <summary>
        /// INSERT文を実行します。テーブルに定義したカラムの省略は指定できません。
        /// </summary>
        /// <remarks>
        /// SQLServerのときはtableにOUTPUTが必須です。省略するとOUTPUTが自動で追加されます。
        /// </remarks>
        /// <exception cref="NullReferenceException">paramMap,table,colsを省略できない場合に発生</exception>
        /// <exception cref="ApplicationException">colsにNullを検知した場合に発生</exception>
        /// <exception cref="SystemException">InvalidOperationExceptionのラップ。paramの型がSqlDbType以外の場合に発生</exception>
        /// <returns>影響行数</returns>
        protected int InsertBase()
        {
            // A copy of DefineList is passed, so the columns pruned for this INSERT leave the
            // shared definitions intact. _conditionList itself is passed, though, and loses the
            // pruned entries.
            DbCommand cmd = this.CreateCommandIns(new DBDefineList(this.DefineList), this._conditionList, out List<ColumnParameter> pList);

            return this.Insert(cmd, pList, DAOParam.INSERT_MODE.ROW_AFFECTED);
        }

        /// <summary>
        /// INSERT文を実行します。テーブルに定義したカラムの省略は指定できません。PDF照合コメントの追加専用
        /// </summary>
        /// <remarks>
        /// SQLServerのときはtableにOUTPUTが必須です。省略するとOUTPUTが自動で追加されます。
        /// </remarks>
        /// <exception cref="NullReferenceException">paramMap,table,colsを省略できない場合に発生</exception>
        /// <exception cref="ApplicationException">colsにNullを検知した場合に発生</exception>
        /// <exception cref="SystemException">InvalidOperationExceptionのラップ。paramの型がSqlDbType以外の場合に発生</exception>
        /// <returns>影響行数</returns>
        protected int InsertForComment()
        {
            // Follows the same path as InsertBase, but through the builder that binds DateTime
            // values instead of inlining them, and through the matching inherited insert.
            DbCommand cmd = this.CreateCommandInsForComment(new DBDefineList(this.DefineList), this._conditionList, out List<ColumnParameter> pList);

            return this.InsertForComment(cmd, pList, DAOParam.INSERT_MODE.ROW_AFFECTED);
        }

        /// <summary>
        /// UPDATE文を実行します。テーブルに定義したカラムの省略は指定できません。
        /// </summary>
        /// <returns>影響行数</returns>
        protected int UpdateBase()
        {
            // DefineList is passed uncopied because CreateCommandUpd only reads it. A missing
            // ROW_VERSION condition throws ApplicationException before anything runs.
            DbCommand cmd = this.CreateCommandUpd(this.DefineList, this._conditionList, out List<ColumnParameter> pList);

            return this.Update(cmd, pList);
        }

        /// <summary>
        /// UPDATE文を実行します。テーブルに定義したカラムの省略は指定できません。ユーザー更新日時を更新しない
        /// </summary>
        /// <returns>影響行数</returns>
        protected int UpdateBaseForSelfUpdateDate()
        {
            // Passing false leaves UPDATE_DATE out of the SET clause; UpdateForSelfUpdateDate is
            // the inherited executor for that variant.
            DbCommand cmd = this.CreateCommandUpd(this.DefineList, this._conditionList, out List<ColumnParameter> pList, false);

            return this.UpdateForSelfUpdateDate(cmd, pList);
        }

        /// <summary>
        /// DELETE文を実行します。テーブルに定義したカラムの省略は指定できません。
        /// </summary>
        /// <returns>影響行数</returns>
        protected int DeleteBase()
        {
            // DefineList only supplies bind types here; the conditions alone decide which rows are
            // deleted.
            DbCommand cmd = this.CreateCommandDel(this.DefineList, this._conditionList, out List<ColumnParameter> pList);

            return this.Delete(cmd, pList);
        }
        /// <summary>
        /// INSERT OR UPDATE文を実行します。テーブルに定義したカラムの省略は指定できません。
        /// </summary>
        /// <returns>影響行数</returns>
        protected int InsertOrUpdateBase()
        {
            // Runs through the insert executor with ROW_AFFECTED, as InsertBase does, but nothing
            // is pruned: ROW_VERSION and null values are inserted as given.
            DbCommand cmd = this.CreateCommandInsOrUpd(this.DefineList, this._conditionList, out List<ColumnParameter> pList);

            return this.Insert(cmd, pList, DAOParam.INSERT_MODE.ROW_AFFECTED);
        }

        /// <summary>
        /// テーブルをロックします。トランザクション中であることが前提です。
        /// </summary>
        public void Lock()
        {
            // SQL
            DbCommand cmd = this.CreateDbCommand(string.Format(this.SQL_LOCK_TABLE, this.TableName));

            // The command is bound to the current connection and, when one exists, its
            // transaction. The SELECT ... FOR UPDATE then holds its row locks until that
            // transaction ends.
            cmd.Connection = this.dbAccess.GetConnection();
            if (this.dbAccess.GetTransaction() != null)
            {
                cmd.Transaction = this.dbAccess.GetTransaction();
            }

            // The COUNT result is discarded, because running the statement is what takes the
            // locks.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// DbCommandを作成します。
        /// </summary>
        protected DbCommand CreateCommandIns(DBDefineList defineList, DBConditionList conditionList, out List<ColumnParameter> paramList)
        {

            // 初期値の作成
            List<string> removeColumnNames = new List<string>();
            // First pass: collect the columns to leave out of the INSERT. These are ROW_VERSION
            // always, plus any column whose definition has a database default while its value is
            // null, so the database fills those in. GetDefine returns null for an undefined name,
            // so every condition column other than ROW_VERSION must be in defineList.
            conditionList.ForEach(condition =>
            {
                string conditionColumnName = condition.ColumnName;
                if (conditionColumnName == ROWVERSION)
                {
                    removeColumnNames.Add(conditionColumnName);
                }
                else if (defineList.GetDefine(conditionColumnName).HasDefaultValue && condition.Value == null)
                {
                    removeColumnNames.Add(conditionColumnName);
                }
            });
            // Pruning both lists keeps the column list, the VALUES list and the parameters
            // aligned. In XfdfDAO no column has a default, so only ROW_VERSION goes.
            defineList.RemoveAll(define => removeColumnNames.Contains(define.ColumnName));
            conditionList.RemoveAll(condition => removeColumnNames.Contains(condition.ColumnName));

            paramList = new List<ColumnParameter>();
            foreach (DBCondition condition in conditionList)
            {
                string columnName = condition.ColumnName;
                DBDefine define = defineList.GetDefine(columnName);

                paramList.Add(
                    new ColumnParameter(columnName, define.DbType, condition.Value));
            }
            #region
            // 更新対象カラム名
            StringBuilder tableTargetSql = new StringBuilder();
            foreach (DBDefine define in defineList)
            {
                // Each remaining defined column gets a placeholder named after it. That includes
                // columns with no condition, such as CREATE_DATE and UPDATE_DATE, whose values
                // must be bound under those names outside paramList.
                string value = this.GetParamMark() + define.ColumnName;

                // binParameterの値がDateTimeだった場合
                DBCondition condition = conditionList.GetDBCondition(define.ColumnName);
                // A DateTime value is written as a quoted yyyy-MM-dd HH:mm:ss.fff literal in place
                // of its placeholder. Its parameter is still in paramList, although the SQL no
                // longer names it.
                if (condition?.Value is DateTime)
                {
                    value = "'" + this.ToString((DateTime)condition.Value) + "'";
                }

                if (tableTargetSql.Length != 0)
                {
                    tableTargetSql.Append(",");
                }

                tableTargetSql.Append(value);
            }
            #endregion

            //　クエリーの組み立て
            StringBuilder targetSql = defineList.GetTargetSql();

            // The column list and the VALUES list both walk defineList in the same order, so the
            // nth column pairs with the nth value.
            return this.CreateDbCommand(string.Format(INSERT, this.TableName, targetSql.ToString(), tableTargetSql.ToString()));

        }
        /// <summary>
        /// DbCommandを作成します(PDF照合コメント登録専用)。
        /// </summary>
        protected DbCommand CreateCommandInsForComment(DBDefineList defineList, DBConditionList conditionList, out List<ColumnParameter> paramList)
        {

            // 初期値の作成
            List<string> removeColumnNames = new List<string>();
            // The same pruning as in CreateCommandIns: ROW_VERSION, and null-valued columns with a
            // database default, are dropped from both lists.
            conditionList.ForEach(condition =>
            {
                string conditionColumnName = condition.ColumnName;
                if (conditionColumnName == ROWVERSION)
                {
                    removeColumnNames.Add(conditionColumnName);
                }
                else if (defineList.GetDefine(conditionColumnName).HasDefaultValue && condition.Value == null)
                {
                    removeColumnNames.Add(conditionColumnName);
                }
            });
            defineList.RemoveAll(define => removeColumnNames.Contains(define.ColumnName));
            conditionList.RemoveAll(condition => removeColumnNames.Contains(condition.ColumnName));

            paramList = new List<ColumnParameter>();
            foreach (DBCondition condition in conditionList)
            {
                string columnName = condition.ColumnName;
                DBDefine define = defineList.GetDefine(columnName);

                paramList.Add(
                    new ColumnParameter(columnName, define.DbType, condition.Value));
            }
            #region
            // 更新対象カラム名
            StringBuilder tableTargetSql = new StringBuilder();
            // Unlike CreateCommandIns, every column keeps its placeholder here, DateTime values
            // included, so those values reach the database as bound parameters.
            foreach (DBDefine define in defineList)
            {
                string value = this.GetParamMark() + define.ColumnName;

                if (tableTargetSql.Length != 0)
                {
                    tableTargetSql.Append(",");
                }

                tableTargetSql.Append(value);
            }
            #endregion

            //　クエリーの組み立て
            StringBuilder targetSql = defineList.GetTargetSql();

            return this.CreateDbCommand(string.Format(INSERT, this.TableName, targetSql.ToString(), tableTargetSql.ToString()));

        }

        /// <summary>
        /// DbCommandを作成します。
        /// </summary>
        /// <param name="setUpdateJikoku">ユーザー更新日時を更新するかどうか</param>
        protected DbCommand CreateCommandUpd(DBDefineList defineList, DBConditionList conditionList, out List<ColumnParameter> paramList, bool setUpdateJikoku = true)
        {
            // 検索条件とバインドパラメータ
            var where = new List<string>();
            var tableWhere = new StringBuilder();
            var updCols = new List<string>();
            var tableUpd = new StringBuilder();

            paramList = new List<ColumnParameter>();

            // 条件
            foreach (DBCondition condition in conditionList)
            {
                // ROW_VERSION is skipped in this loop and added once after it, as its own WHERE
                // term and Binary parameter.
                string columnName = condition.ColumnName;    // カラム名

                // ロックナンバー
                if (columnName != ROWVERSION)
                {
                    // Every other condition column must be defined. Each one gets a parameter
                    // named after the column, whether it ends up in WHERE or in SET.
                    DBDefine define = defineList.GetDefine(columnName);

                    string value = this.GetParamMark() + columnName;

                    // パラメーターリストに登録
                    paramList.Add(
                        new ColumnParameter(columnName, define.DbType, condition.Value));

                    // where条件定義
                    if (define.IsPK.Equals(true))
                    {
                        where.Add(define.ColumnName + " = " + value);
                    }
                    else
                    {
                        // binParameterの値がDateTimeだった場合
                        object dbValue = condition.Value;
                        // Key columns go to WHERE as bound terms. Non-key columns go to SET, with
                        // DateTime values inlined as quoted literals instead of using their bound
                        // parameter.
                        if (dbValue is DateTime)
                        {
                            DateTime dbDateTime = (DateTime)dbValue;
                            value = "'" + this.ToString(dbDateTime) + "'";
                        }

                        // For XfdfDAO this gives SET PDF_ID = (mark)PDF_ID, COMPRESSED_XFDF = ...,
                        // and WHERE COMMENT_ID = (mark)COMMENT_ID and ROW_VERSION =
                        // (mark)ROW_VERSION.
                        updCols.Add(define.ColumnName + " = " + value);
                    }

                }
            }

            // ロックナンバーの追加 
            where.Add("ROW_VERSION = " + this.GetParamMark() + ROWVERSION);

            // バージョンの取得
            var rowVersion = conditionList.FirstOrDefault(row => row.ColumnName.Equals(ROWVERSION));
            // Optimistic lock: with no ROW_VERSION condition the method throws before any SQL is
            // built. If the stored version differs from the one given, no row matches and the
            // update affects zero rows.
            if (rowVersion == null)
            {
                throw new ApplicationException("ROWVERSIONを指定してください。");
            }

            // The version is always bound as Binary. Only the condition's presence is checked, so
            // a null value still passes and then matches no row.
            paramList.Add(new ColumnParameter(ROWVERSION, DbType.Binary, rowVersion.Value));

            // When setUpdateJikoku is true, SET also assigns UPDATE_DATE from a placeholder of
            // that name that is not in paramList.
            if (setUpdateJikoku)
            {
                updCols.Add("UPDATE_DATE = " + this.GetParamMark() + UPDATE_DATE);
            }

            // At this point where always holds at least the ROW_VERSION term, so a WHERE clause is
            // always emitted.
            if (where.Count > 0)
            {
                tableWhere.Append("where " + string.Join(" and ", where.ToArray()));
            }

            // If no non-key columns remain and setUpdateJikoku is false, SET stays empty and
            // nothing follows "set" in the statement.
            if (updCols.Count > 0)
            {
                tableUpd.Append(string.Join(" , ", updCols.ToArray()));
            }

            return this.CreateDbCommand(string.Format(UPDATE, this.TableName, tableUpd.ToString(), tableWhere.ToString()));
        }

        /// <summary>
        /// DbCommandを作成します。
        /// </summary>
        protected DbCommand CreateCommandDel(DBDefineList defineList, DBConditionList conditionList, out List<ColumnParameter> paramList)
        {
            // 検索条件とバインドパラメータ
            var where = new List<string>();
            var tableWhere = new StringBuilder();

            paramList = new List<ColumnParameter>();

            // 条件
            var bindIndex = 1;
            foreach (DBCondition condition in conditionList)
            {
                string columnName = condition.ColumnName;    // カラム名

                // Parameters are named P001, P002, and so on in condition order rather than by
                // column, so the same column can appear in two conditions without a clash. D3 pads
                // to at least three digits, so the thousandth becomes P1000.
                string paramKey = string.Format(
                    BIND_FORMAT,
                    bindIndex++);

                // 定義の取得
                DBDefine define = defineList.GetDefine(columnName);

                // パラメーターリストに登録
                paramList.Add(
                    new ColumnParameter(paramKey, define.DbType, condition.Value));

                // where条件を定義する
                where.Add(define.ColumnName + " = " + this.GetParamMark() + paramKey);
            }

            // Every term is an equality, whatever the condition's Operator. An empty conditionList
            // yields no WHERE clause and therefore a DELETE of every row.
            if (where.Count > 0)
            {
                tableWhere.Append("where " + string.Join(" and ", where.ToArray()));
            }

            return this.CreateDbCommand(string.Format(DELETE, this.TableName, tableWhere.ToString()));
        }

        /// <summary>
        /// DbCommandを作成します。
        /// </summary>
        protected DbCommand CreateCommandInsOrUpd(DBDefineList defineList, DBConditionList conditionList, out List<ColumnParameter> paramList)
        {
            #region create cols list

            // カード更新用の行値(insert values)作成
            StringBuilder colsInsert = new StringBuilder();

            // カード更新用の行値(update sets)作成
            var colsUpdate = new List<string>();

            paramList = new List<ColumnParameter>();

            // where句 パラメータ
            foreach (DBCondition condition in conditionList)
            {
                // Every condition becomes a parameter named after its column. Unlike the insert
                // path, nothing is pruned, so every condition column, ROW_VERSION included, must
                // be defined.
                string columnName = condition.ColumnName;
                DBDefine define = defineList.GetDefine(columnName);
                paramList.Add(new ColumnParameter(columnName, define.DbType, condition.Value));
            }

            // target句
            foreach (DBDefine define in defineList)
            {
                // VALUES gets one entry per defined column in DefineList order, matching the
                // column list from GetTargetSql. DateTime values are inlined as literals.
                string targetColumnName = this.GetParamMark() + define.ColumnName;

                DBCondition condition = conditionList.GetDBCondition(define.ColumnName);

                // binParameterの値がDateTimeだった場合
                object dbValue = condition?.Value;
                if (dbValue is DateTime)
                {
                    DateTime dbDateTime = (DateTime)dbValue;
                    targetColumnName = "'" + this.ToString(dbDateTime) + "'";
                }

                if (colsInsert.Length != 0)
                {
                    colsInsert.Append(",");
                    colsInsert.Append(targetColumnName);
                }
                else
                {
                    colsInsert.Append(targetColumnName);
                }
            }

            // on duplicate key updateからの更新
            {
                // The update list always starts with UPDATE_DATE taken from its named placeholder,
                // followed by the non-key condition columns.
                var temp = string.Format("{0} = {1}, ", UPDATE_DATE, this.GetParamMark() + UPDATE_DATE);
                foreach (DBCondition condition in conditionList)
                {
                    // The creator column is not overwritten on conflict.
                    if (condition.ColumnName == CREATE_USERID)
                    {
                        continue;
                    }

                    string columnName = condition.ColumnName;
                    DBDefine define = defineList.GetDefine(columnName);

                    if (define.IsPK == false)
                    {
                        // binParameterの値がDateTimeだった場合
                        string paramValue = this.GetParamMark() + columnName;
                        // Key columns are excluded from the update list; DateTime values are
                        // inlined as in the other builders.
                        object dbValue = condition.Value;
                        if (dbValue is DateTime)
                        {
                            DateTime dbDateTime = (DateTime)dbValue;
                            paramValue = "'" + this.ToString(dbDateTime) + "'";
                        }

                        // on duplicate key updateからの更新           
                        colsUpdate.Add(define.ColumnName + " = " + paramValue);
                    }
                }

                StringBuilder targetSql = defineList.GetTargetSql();

                // This is the "on duplicate key update" form: when the insert hits an existing
                // key, the listed assignments run instead. For XfdfDAO they include ROW_VERSION,
                // while CREATE_DATE and CREATE_USER_ID keep their stored values.
                return this.CreateDbCommand(
                    string.Format(
                    INSERT_OR_UPDATE,
                    this.TableName, targetSql, colsInsert, temp + string.Join(", ", colsUpdate)));

            }
            #endregion
        }
        /// <summary>
        /// Modelクラスリストを作成して戻す。
        /// </summary>
        /// <typeparam name="T">Modelクラス</typeparam>
        /// <returns>Modelクラスリスト</returns>
        protected List<T> ConvDataTable<T>(DataTable dataTable) where T : new()
        {
            List<T> ret = new List<T>();

            foreach (DataRow row in dataTable.Rows)
            {
                ret.Add(this.ConvDataRow<T>(row));
            }

            return ret;
        }

        /// <summary>
        /// Modelクラスを作成する。モデルクラスのスペース、ハイフンは除去
        /// </summary>
        /// <typeparam name="T">Modelクラス</typeparam>
        /// <param name="row">検索結果１行</param>
        /// <returns>検索結果１行の値をプロパティに格納したModelクラス</returns>
        protected T ConvDataRow<T>(DataRow row) where T : new()
        {
            T ret = new T();

            // リフレクションの性能を考えると、ディクショナリに対して
            // リフレクションを回すのが性能的には良いとは思うんだけど、
            // カラム数でかいテーブル(Model×Substance)とかあることを考えると
            // どうしてもいちいち引くのが面倒くさい
            // そこで、クラスの辞書を作って使うことで、カラム数に
            // あまり捉われないようにする

            var members = new Dictionary<string, System.Reflection.PropertyInfo>();

            foreach (var prop in ret.GetType().GetProperties())
            {
                // Property names are keyed in lower case, so two properties differing only in case
                // would make Add throw.
                members.Add(prop.Name.ToLower(), prop);
            }

            foreach (DBDefine define in this.DefineList)
            {
                // A column matches a property once underscores are dropped and case is ignored, so
                // COMMENT_ID fills CommentId. Properties with no defined column keep their
                // defaults, and defined columns with no property are skipped.
                string defNormalTewt = define.ColumnName.Replace("_", string.Empty).ToLower();
                if (members.ContainsKey(defNormalTewt))
                {
                    var mem = members[defNormalTewt];
                    object val;
                    // A defined column missing from the result set, for example one not selected,
                    // is set to null. Otherwise the conversion is chosen by property type,
                    // nullable or not, through the DataRow extension helpers.
                    if (row.Table.Columns.Contains(define.ColumnName) == false)
                    {
                        val = null;
                    }
                    else if (mem.PropertyType == typeof(DateTime) || mem.PropertyType == typeof(DateTime?))
                    {
                        val = row.GetColumnDateTimeEx(define.ColumnName);
                    }
                    else if (mem.PropertyType == typeof(int) || mem.PropertyType == typeof(int?))
                    {
                        val = row.GetColumnIntEx(define.ColumnName);
                    }
                    else if (mem.PropertyType == typeof(decimal) || mem.PropertyType == typeof(decimal?))
                    {
                        val = row.GetColumnDecimalEx(define.ColumnName);
                    }
                    else if (mem.PropertyType == typeof(bool) || mem.PropertyType == typeof(bool?))
                    {
                        val = row.GetColumnBoolEx(define.ColumnName);
                    }
                    else if (mem.PropertyType == typeof(string))
                    {
                        val = row.GetColumnRawValueEx(define.ColumnName);
                    }
                    else if (mem.PropertyType == typeof(object))
                    {
                        val = row.GetColumnObjectEx(define.ColumnName);
                    }
                    else
                    {
                        // Any other property type receives the raw cell value, which must already
                        // be assignable to it or SetValue throws.
                        val = row[define.ColumnName];
                    }

                    mem.SetValue(ret, val);
                }

            }

            return ret;
        }

        /// <summary>
        /// DateTimeをStringにした結果をセットする。
        /// </summary>
        /// <param name="dateTime">Time</param>
        /// <param name="column">DbColumn</param>
        protected override void SetDateTimeToColumnValue(DateTime dateTime, ColumnParameter column)
        {
            // A null column is ignored; otherwise the date is stored as text in the ToString
            // format, not as a DateTime.
            if (column != null)
            {
                column.Value = this.ToString(dateTime);
            }
        }

        /// <summary>
        /// DateTimeをStringにして戻す。
        /// </summary>
        /// <param name="dateTime">Time</param>
        /// <returns>String</returns>
        protected string ToString(DateTime dateTime)
        {
            // Fixed text with a 24-hour clock and millisecond precision; fff truncates any finer
            // fraction. The same text serves both inlined literals and bound date values.
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
        #region　その他
        /// <summary>
        /// 最初の１行を取得します。
        /// </summary>
        /// <param name="where">対象条件</param>
        /// <param name="columns">対象カラム</param>
        /// <returns>TDBModel or null</returns>
        public TDBModel Select(DBConditionList where, IEnumerable<string> columns = null)
        {
            // The limit of 1 makes SingleOrDefault return the row or null. Where the limit is not
            // applied (neither SQL Server nor SQLite), more than one match makes SingleOrDefault
            // throw.
            return this.SelectBase(where, columns, 1).Rows.OfType<DataRow>().Select(row => this.ConvDataRow<TDBModel>(row)).SingleOrDefault();
        }

        /// <summary>
        /// 該当行を全取得します。
        /// </summary>
        /// <param name="where">対象条件</param>
        /// <param name="columns">対象カラム</param>
        /// <returns>TDBModelのリスト</returns>
        public List<TDBModel> SelectAll(DBConditionList where = null, IEnumerable<string> columns = null)
        {
            // No row limit is applied, and a null where selects every row of the table.
            return this.SelectBase(where, columns).Rows.OfType<DataRow>().Select(row => this.ConvDataRow<TDBModel>(row)).ToList();
        }
        #endregion
    }
}
