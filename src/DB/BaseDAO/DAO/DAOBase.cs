/*
 * Runs parameterized INSERT, UPDATE, DELETE and SELECT commands for derived DAOs, using the
 * connection and any open transaction held by a shared DBAccess. Each execute method follows the
 * same steps: attach the connection and transaction, stamp the insert-date and update-date columns
 * if the operation uses them, call the BeforeExecuteCommand hook, log the command through
 * DBAccess.Log, then execute. The colList overloads first turn each ColumnParameter into a
 * provider parameter whose name starts with the DBAccess parameter mark. Any exception is passed
 * to a per-operation OnCatch hook, and all of those hooks lead to OnCatchException.
 */
using lanvaRen.DB.BaseDAO.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace lanvaRen.DB.BaseDAO.DAO
{
    /// <summary>
    /// DAOの基底クラス
    /// </summary>
    public abstract class DAOBase
    {
        /// <summary>
        /// DB接続情報
        /// </summary>
        protected DBAccess dbAccess;

        /// <summary>
        /// レコード追加日フィールド（NULLの場合TABLEにフィールドが無いものとして動くので注意）
        /// </summary>
        protected ColumnParameter InsertDateColumn;

        /// <summary>
        /// レコード更新日フィールド（NULLの場合TABLEにフィールドが無いものとして動くので注意）
        /// </summary>
        protected ColumnParameter UpdateDateColumn;

        /// <summary>
        /// select文実行のTIMEOUT値（秒単位）
        /// </summary>
        public int SelectTimeoutValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess">DBアクセス</param>
        protected DAOBase(DBAccess dbAccess)
        {
            // The dbAccess instance is shared, not owned: DAOBase never closes it, and every
            // command built here runs on its single connection.
            this.dbAccess = dbAccess;
            // These virtual factories run inside the base constructor, so an override executes
            // before the derived constructor body. The returned instances are kept for the DAO's
            // lifetime, and their Value is overwritten on every insert or update.
            this.InsertDateColumn = CreateInsertDateColumn();
            this.UpdateDateColumn = CreateUpdateDateColumn();
            // The unparameterized Select copies this into CommandTimeout. For SqlCommand a timeout
            // of 0 means wait with no limit.
            this.SelectTimeoutValue = 0;
        }

        /// <summary>
        /// DbCommand生成
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        protected abstract DbCommand CreateDbCommand(string commandText);

        /// <summary>
        /// 引数のパラメータのパラメータを作成する。DBごとに実装を実装クラスに委譲する
        /// </summary>
        protected string GetParamMark()
        {
            // Both DBAccess subclasses return "@". A column named Id therefore becomes the
            // parameter @Id.
            return this.dbAccess.GetParamMark();
        }

        /// <summary>
        /// データアダプター（select用）
        /// </summary>
        /// <returns></returns>
        protected DbDataAdapter CreateDbDataAdapter()
        {
            // A fresh adapter is made for each Select call, and that Select method disposes it
            // when done.
            return this.dbAccess.CreateDbDataAdapter();
        }

        /// <summary>
        /// DbCommand DAOパラメータ　パラメータ生成
        /// </summary>
        /// <param name="command"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        protected virtual DbParameter CreateDBParameter(DbCommand command, ColumnParameter column)
        {
            // The parameter comes from the command's own factory, so it has the provider type that
            // matches the command.
            var parameter = command.CreateParameter();
            // The name is the mark plus the column name. Mark "@" with Name "P001" gives "@P001",
            // and this must match the placeholder written in the command text.
            parameter.ParameterName = this.GetParamMark() + column.Name;
            parameter.DbType = column.DbType;
            parameter.Value = column.Value;
            return parameter;
        }

        /// <summary>
        /// レコード追加日項目を作成する
        /// </summary>
        /// <returns>追加日項目</returns>
        protected virtual ColumnParameter CreateInsertDateColumn()
        {
            // Null means the table has no insert-date column. SetDateTimeToColumnValue and
            // SetCommandParameter both skip a null column, so no parameter is added.
            return null;
        }

        /// <summary>
        /// レコード更新日項目を作成する
        /// </summary>
        /// <returns>更新日項目</returns>
        protected virtual ColumnParameter CreateUpdateDateColumn()
        {
            // Null means the table has no update-date column. Insert and Update then add no
            // update-date parameter.
            return null;
        }

        /// <summary>
        /// 指定したDateTime型の値をColumn型の値に設定する
        /// </summary>
        /// <param name="dateTime">DateTime型の値</param>
        /// <param name="column">Columnインスタンス</param>
        protected virtual void SetDateTimeToColumnValue(DateTime dateTime, ColumnParameter column)
        {
            if (column != null)
            {
                // This writes into the shared column instance, so the value stays there until the
                // next insert or update overwrites it.
                column.Value = dateTime;
            }
        }

        /// <summary>
        /// Insert系中に例外が発生した場合、発生させる。
        /// (ロールバック等は、別途処理する)
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <param name="command">発行を試みたコマンド</param>
        protected virtual void OnCatchInsertException(Exception exception, DbCommand command)
        {
            // Insert-specific hook. An override can add handling here and still pass the exception
            // on through OnCatchException.
            this.OnCatchException(exception, command);
        }

        /// <summary>
        /// Update系中に例外が発生した場合、発生させる。
        /// (ロールバック等は、別途処理する)
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <param name="command">発行を試みたコマンド</param>
        protected virtual void OnCatchUpdateException(Exception exception, DbCommand command)
        {
            this.OnCatchException(exception, command);
        }

        /// <summary>
        /// Delete系中に例外が発生した場合、発生させる。
        /// (ロールバック等は、別途処理する)
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <param name="command">発行を試みたコマンド</param>
        protected virtual void OnCatchDeleteException(Exception exception, DbCommand command)
        {
            this.OnCatchException(exception, command);
        }

        /// <summary>
        /// Select系中に例外が発生した場合、発生させる。
        /// (ロールバック等は、別途処理する)
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <param name="command">発行を試みたコマンド</param>
        protected virtual void OnCatchSelectException(Exception exception, DbCommand command)
        {
            this.OnCatchException(exception, command);
        }

        /// <summary>
        /// 汎用系中に例外が発生した場合、発生させる。
        /// (ロールバック等は、別途処理する)
        /// </summary>
        /// <param name="exception">発生した例外</param>
        /// <param name="command">発行を試みたコマンド</param>
        protected virtual void OnCatchException(Exception exception, DbCommand command)
        {
            // This is the default for every OnCatch hook: the exception reaches the caller. The
            // COMMAND_EXECUTE_ERROR or null results after the hook calls are returned only when an
            // override returns normally.
            throw exception;
        }

        /// <summary>
        /// クエリ実行前に処理を行う
        /// </summary>
        /// <param name="command">生成したDbCommandクラスのインスタンス</param>
        protected virtual void BeforeExecuteCommand(DbCommand command)
        {
        }

        /// <summary>
        /// コマンドパラメータに一項目分の値を設定する
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="column">カラム情報</param>
        protected void SetCommandParameter(DbCommand command, ColumnParameter column)
        {
            // A null column adds nothing. This is how date columns that are absent from the table
            // are skipped.
            if (column == null)
            {
                return;
            }

            // The caller's ColumnParameter is changed in place. Null becomes DBNull.Value because
            // a provider parameter whose Value is null is not sent as SQL NULL.
            if (column.Value == null)
            {
                column.Value = DBNull.Value;
            }

            // DateTime.MinValue is also written as SQL NULL, so an unset DateTime field is stored
            // as NULL rather than as year 1.
            if (column.Value is DateTime &&
                ((DateTime)column.Value) == DateTime.MinValue)
            {
                column.Value = DBNull.Value;
            }

            DbParameter parameter = this.CreateDBParameter(command, column);

            // Parameters are only ever appended. Passing the same column twice adds two parameters
            // with the same name.
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// コマンドパラメータに複数項目分の値を設定する
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="colList">カラム情報のリスト</param>
        protected void SetCommandParameters(DbCommand command, List<ColumnParameter> colList)
        {
            // colList must not be null, or foreach throws. An empty list adds no parameters.
            foreach (ColumnParameter col in colList)
            {
                this.SetCommandParameter(command, col);
            }
        }

        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="mode">INSERTモード</param>
        /// <returns>モードに依存します</returns>
        protected int Insert(DbCommand command, DAOParam.INSERT_MODE mode)
        {
            try
            {
                int ret = DAOParam.COMMAND_EXECUTE_ERROR;

                // The command is always bound to the shared connection. A transaction is attached
                // only while one is open, that is, between DBAccess.Begin and Commit or Rollback.
                command.Connection = this.dbAccess.GetConnection();
                if (this.dbAccess.GetTransaction() != null)
                {
                    command.Transaction = this.dbAccess.GetTransaction();
                }

                // One timestamp is taken for both columns, so a new row's insert date and update
                // date are equal.
                DateTime now = DateTime.Now;
                this.SetDateTimeToColumnValue(now, this.InsertDateColumn);
                this.SetCommandParameter(command, this.InsertDateColumn);

                this.SetDateTimeToColumnValue(now, this.UpdateDateColumn);
                this.SetCommandParameter(command, this.UpdateDateColumn);

                // The hook runs after every parameter, including the date parameters, has been
                // added, so an override sees the final command.
                this.BeforeExecuteCommand(command);
                OutputCommandToLogger(dbAccess, command);
                switch (mode)
                {
                    case DAOParam.INSERT_MODE.ROW_AFFECTED:
                        ret = command.ExecuteNonQuery();
                        break;
                    case DAOParam.INSERT_MODE.RET_IDENTITY:
                        // ExecuteScalar must return a boxed int for this unboxing to succeed. Any
                        // other type, a long for example, throws InvalidCastException, which is
                        // handled by the catch below.
                        ret = (int)command.ExecuteScalar();
                        break;
                    default:
                        // A mode value outside the two defined members is raised as an exception
                        // inside the try, so it goes through OnCatchInsertException like any
                        // execution error.
                        throw new Exception("INSERTモード不正指定");
                }

                return ret;
            }
            catch (Exception ex)
            {
                this.OnCatchInsertException(ex, command);
                return DAOParam.COMMAND_EXECUTE_ERROR;
            }
        }

        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="mode">INSERTモード</param>
        /// <returns>モードに依存します</returns>
        protected int InsertForComment(DbCommand command, DAOParam.INSERT_MODE mode)
        {
            try
            {
                int ret = DAOParam.COMMAND_EXECUTE_ERROR;

                command.Connection = this.dbAccess.GetConnection();
                if (this.dbAccess.GetTransaction() != null)
                {
                    command.Transaction = this.dbAccess.GetTransaction();
                }

                // This follows the same sequence as Insert except that no date parameters are
                // added. The command text must therefore not reference the insert-date or
                // update-date placeholders.
                this.BeforeExecuteCommand(command);
                OutputCommandToLogger(dbAccess, command);
                switch (mode)
                {
                    case DAOParam.INSERT_MODE.ROW_AFFECTED:
                        ret = command.ExecuteNonQuery();
                        break;
                    case DAOParam.INSERT_MODE.RET_IDENTITY:
                        ret = (int)command.ExecuteScalar();
                        break;
                    default:
                        throw new Exception("INSERTモード不正指定");
                }

                return ret;
            }
            catch (Exception ex)
            {
                this.OnCatchInsertException(ex, command);
                return DAOParam.COMMAND_EXECUTE_ERROR;
            }
        }

        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="colList">カラム情報のリスト</param>
        /// <param name="mode">INSERTモード</param>
        /// <returns>モードに依存します</returns>
        protected int Insert(DbCommand command, List<ColumnParameter> colList, DAOParam.INSERT_MODE mode)
        {
            // The caller's parameters are added first, and the date parameters are appended after
            // them inside Insert.
            this.SetCommandParameters(command, colList);
            return this.Insert(command, mode);
        }

        /// <summary>
        /// 注釈用INSERT処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="colList">カラム情報のリスト</param>
        /// <param name="mode">INSERTモード</param>
        /// <returns>モードに依存します</returns>
        protected int InsertForComment(DbCommand command, List<ColumnParameter> colList, DAOParam.INSERT_MODE mode)
        {
            this.SetCommandParameters(command, colList);
            // The caller's parameters are the only ones the command receives.
            return this.InsertForComment(command, mode);
        }

        /// <summary>
        /// UPDATE処理（更新日の自動設定あり）
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <returns>更新行数</returns>
        protected int Update(DbCommand command)
        {
            try
            {
                command.Connection = this.dbAccess.GetConnection();
                if (this.dbAccess.GetTransaction() != null)
                {
                    command.Transaction = this.dbAccess.GetTransaction();
                }

                // Only the update-date column is stamped here. The stored insert date is left
                // unchanged.
                this.SetDateTimeToColumnValue(DateTime.Now, this.UpdateDateColumn);
                this.SetCommandParameter(command, this.UpdateDateColumn);

                this.BeforeExecuteCommand(command);
                OutputCommandToLogger(dbAccess, command);
                return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                this.OnCatchUpdateException(ex, command);
                return DAOParam.COMMAND_EXECUTE_ERROR;
            }
        }

        /// <summary>
        /// UPDATE処理（更新日の自動設定なし）
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <returns>更新行数</returns>
        protected int UpdateForSelfUpdateDate(DbCommand command)
        {
            try
            {
                command.Connection = this.dbAccess.GetConnection();
                if (this.dbAccess.GetTransaction() != null)
                {
                    command.Transaction = this.dbAccess.GetTransaction();
                }

                // Unlike Update, no update-date parameter is added. Any update date must come from
                // colList or from the SQL text.
                this.BeforeExecuteCommand(command);
                OutputCommandToLogger(dbAccess, command);
                return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                this.OnCatchUpdateException(ex, command);
                return DAOParam.COMMAND_EXECUTE_ERROR;
            }
        }

        private static void OutputCommandToLogger(DBAccess dbAccess, DbCommand command)
        {
            // Logs the command text immediately followed by each parameter as "name = value", with
            // the pairs joined by ", " and DBNull shown as null. For example, the parameters
            // produce "@P001 = 5, @P002 = null".
            dbAccess.Log($"Executing: {command.CommandText}{string.Join(", ", command.Parameters.Cast<DbParameter>().ToList().Select(p => $"{p.ParameterName} = {(DBNull.Value.Equals(p.Value) ?"null":p.Value)}"))}");
        }


        /// <summary>
        /// UPDATE処理（更新日の自動設定あり）
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="colList">カラム情報のリスト</param>
        /// <returns>更新行数</returns>
        protected int Update(DbCommand command, List<ColumnParameter> colList)
        {
            this.SetCommandParameters(command, colList);
            // The caller's parameters are added before Update appends the update-date parameter.
            return this.Update(command);
        }

        /// <summary>
        /// UPDATE処理（更新日の自動設定なし）
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="colList">カラム情報のリスト</param>
        /// <returns>更新行数</returns>
        protected int UpdateForSelfUpdateDate(DbCommand command, List<ColumnParameter> colList)
        {
            this.SetCommandParameters(command, colList);
            // The caller's parameters are the whole parameter set, because this path adds no date
            // parameter.
            return this.UpdateForSelfUpdateDate(command);
        }

        /// <summary>
        /// DELETE処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <returns>削除行数</returns>
        protected int Delete(DbCommand command)
        {
            try
            {
                command.Connection = this.dbAccess.GetConnection();
                if (this.dbAccess.GetTransaction() != null)
                {
                    command.Transaction = this.dbAccess.GetTransaction();
                }

                this.BeforeExecuteCommand(command);
                OutputCommandToLogger(dbAccess, command);
                return command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                this.OnCatchDeleteException(ex, command);
                return DAOParam.COMMAND_EXECUTE_ERROR;
            }
        }

        /// <summary>
        /// DELETE処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="colList">カラム情報のリスト</param>
        /// <returns>削除行数</returns>
        protected int Delete(DbCommand command, List<ColumnParameter> colList)
        {
            this.SetCommandParameters(command, colList);
            // Delete never stamps dates, so the command receives only these parameters.
            return this.Delete(command);
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <returns>検索結果</returns>
        protected DataTable Select(DbCommand command)
        {
            DataTable ret = null;
            DbDataAdapter adapter = null;

            try
            {
                // CommandTimeout is always overwritten here with SelectTimeoutValue, which is 0
                // unless a caller changes it.
                command.CommandTimeout = this.SelectTimeoutValue;
                adapter = this.CreateDbDataAdapter();
                // Unlike the write methods, Select does not assign the connection. The command
                // must already carry one, as commands from Ectdv4DAO.CreateDbCommand do.
                adapter.SelectCommand = command;
                if (this.dbAccess.GetTransaction() != null)
                {
                    adapter.SelectCommand.Transaction = this.dbAccess.GetTransaction();
                }

                this.BeforeExecuteCommand(command);
                OutputCommandToLogger(dbAccess, command);

                var dataSet = new DataSet();
                // Fill loads every result set into the DataSet, but only the first table is
                // returned.
                adapter.Fill(dataSet);

                // A command that yields no result set leaves zero tables, so the method returns
                // null.
                if (dataSet.Tables.Count == 0)
                {
                    ret = null;
                }
                else
                {
                    ret = dataSet.Tables[0];
                }
            }
            catch (Exception ex)
            {
                // If an override swallows the exception, ret is still null and null is returned.
                this.OnCatchSelectException(ex, command);
            }
            finally
            {
                if (adapter != null)
                {
                    // The adapter is disposed on both the success path and the failure path.
                    adapter.Dispose();
                    adapter = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="timeout">タイムアウト</param>
        /// <returns>検索結果</returns>
        protected DataTable Select(DbCommand command, int timeout)
        {
            DataTable ret = null;
            DbDataAdapter adapter = null;

            try
            {
                // Same steps as Select(command), except that the caller's timeout replaces
                // SelectTimeoutValue for this command.
                command.CommandTimeout = timeout;
                adapter = this.CreateDbDataAdapter();
                adapter.SelectCommand = command;
                if (this.dbAccess.GetTransaction() != null)
                {
                    adapter.SelectCommand.Transaction = this.dbAccess.GetTransaction();
                }

                this.BeforeExecuteCommand(command);
                OutputCommandToLogger(dbAccess, command);

                var dataSet = new DataSet();
                adapter.Fill(dataSet);

                if (dataSet.Tables.Count == 0)
                {
                    ret = null;
                }
                else
                {
                    ret = dataSet.Tables[0];
                }
            }
            catch (Exception ex)
            {
                this.OnCatchSelectException(ex, command);
            }
            finally
            {
                if (adapter != null)
                {
                    adapter.Dispose();
                    adapter = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="colList">カラム情報のリスト</param>
        /// <returns>検索結果</returns>
        protected DataTable Select(DbCommand command, List<ColumnParameter> colList)
        {
            this.SetCommandParameters(command, colList);
            // The parameters are added before the default timeout is applied and the query runs.
            return this.Select(command);
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="command">Commandインスタンス</param>
        /// <param name="colList">カラム情報のリスト</param>
        /// <param name="timeout">タイムアウト</param>
        /// <returns>検索結果</returns>
        protected DataTable Select(DbCommand command, List<ColumnParameter> colList, int timeout)
        {
            this.SetCommandParameters(command, colList);
            // The parameters are added first, and then the query runs with the given timeout.
            return this.Select(command, timeout);
        }
    }


}
