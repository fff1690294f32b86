/*
 * Holds one open database connection and at most one transaction, which DAOs share through
 * GetConnection and GetTransaction. The constructor opens the connection through the
 * provider-specific CreateConnection. Begin, Commit and Rollback manage the transaction, and
 * Dispose rolls back any transaction still open before closing the connection. The SQLite and SQL
 * Server subclasses supply the connection type, the data adapter and the parameter mark.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace lanvaRen.DB.BaseDAO.DB
{
    /// <summary>
    /// DB接続、コネクション、トランザクションを管理するクラス
    /// </summary>
    public abstract class DBAccess : IDisposable
    {

        /// <summary>
        /// デリゲートには、executingCommandの結果を渡す
        /// </summary>
        public Action<string> Log { get; set; } = _ => { };

        /// <summary>
        /// コネクションオブジェクトを保持する
        /// </summary>
        public DbConnection Connection { get; protected set; }

        /// <summary>
        /// トランザクションオブジェクトを保持する
        /// </summary>
        public DbTransaction Transaction { get; protected set; }

        /// <summary>
        /// トランザクション分離レベル
        /// </summary>
        public IsolationLevel? IsolationLevel
        {
            // Null means no level has been chosen, and Begin then uses the provider's default
            // level.
            get; private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connectionString">接続文字列</param>
        protected DBAccess(string connectionString)
        {
            this.Connection = null;
            this.Transaction = null;

            // The connection is opened during construction, so a bad connection string throws from
            // the constructor. CreateConnection is a virtual call that runs before the subclass
            // constructor body.
            ConnectDB(connectionString);
        }

        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            CloseDB();
        }

        /// <summary>
        /// 指定した接続文字列を使用してDBコネクションをOpenする。
        /// </summary>
        /// <param name="connectionString">接続文字列</param>
        protected void ConnectDB(string connectionString)
        {
            this.Connection = CreateConnection(connectionString);
            // Once opened, the connection stays open until Dispose.
            this.Connection.Open();
        }

        /// <summary>
        /// DBの接続を閉じる。
        /// </summary>
        protected void CloseDB()
        {
            try
            {
                // Any open transaction is rolled back first so uncommitted work is discarded.
                // Errors from the rollback or the close are ignored so that Dispose does not
                // throw.
                if (this.Transaction != null)
                {
                    this.Rollback();
                }
            }
            catch (Exception)
            {
                // PASS
            }

            try
            {
                this.Connection.Close();
                this.Connection.Dispose();
                // Clearing the field means Begin afterwards throws its no-connection error.
                this.Connection = null;
            }
            catch (Exception)
            {
                // PASS
            }
        }

        /// <summary>
        /// トランザクションを開始する
        /// </summary>
        public void Begin()
        {
            if (this.Connection == null)
            {
                throw new Exception("トランザクションを開始できません。コネクションが存在しません。");
            }

            // Only one transaction can be open at a time. A second Begin before Commit or Rollback
            // throws.
            if (this.Transaction != null)
            {
                throw new Exception("トランザクションを開始できません。トランザクションは既に開始されています。");
            }

            if (this.IsolationLevel == null)
            {
                this.Transaction = this.Connection.BeginTransaction();
            }
            else
            {
                // The level stored by SetIsolationLevel is used for every transaction started
                // here.
                this.Transaction = this.Connection.BeginTransaction((System.Data.IsolationLevel)this.IsolationLevel);
            }
        }

        /// <summary>
        /// トランザクションをコミットする
        /// </summary>
        public void Commit()
        {
            if (this.Transaction != null)
            {
                // Clearing the field after commit lets Begin start a new transaction. With no open
                // transaction, Commit does nothing.
                this.Transaction.Commit();
                this.Transaction = null;
            }
        }

        /// <summary>
        /// トランザクションをロールバックする
        /// </summary>
        public void Rollback()
        {
            if (this.Transaction != null)
            {
                // Like Commit, this does nothing without an open transaction and clears the field
                // afterwards.
                this.Transaction.Rollback();
                this.Transaction = null;
            }
        }

        /// <summary>
        /// DBコネクションを取得する
        /// </summary>
        /// <returns>DBコネクション</returns>
        public DbConnection GetConnection()
        {
            return this.Connection;
        }

        /// <summary>
        /// DBトランザクションを取得する
        /// </summary>
        /// <returns>DBトランザクション</returns>
        public DbTransaction GetTransaction()
        {
            return this.Transaction;
        }

        /// <summary>
        /// SQLServerに接続しているかどうか
        /// </summary>
        public bool IsSqlServer
        {
            get
            {
                // This is a type test on the object, so any subclass of SQLServerDBAccess also
                // returns true.
                return this is SQLServerDBAccess;
            }
        }

        /// <summary>
        /// [関数説明] 
        /// 次に開始するトランザクションの分離レベルを指定する
        /// 分離レベルを指定しない場合は、DBのデフォルトの分離レベルが使われる
        /// </summary>
        /// <param name="isolationLevel"></param>
        public void SetIsolationLevel(IsolationLevel? isolationLevel)
        {
            // Throws while a transaction is open. The stored level applies from the next Begin
            // onward.
            if (this.Transaction != null)
            {
                throw new Exception("既にトランザクションが開始されています。トランザクション分離レベルを設定できません。");
            }

            IsolationLevel = isolationLevel;
            // A transaction with the chosen level, or the default level when null, is begun and
            // committed at once on the connection, with no command run in it.
            using (var t = isolationLevel == null ? Connection.BeginTransaction() : Connection.BeginTransaction((System.Data.IsolationLevel)isolationLevel))
            {
                t.Commit();
            }
        }

        /// <summary>
        /// コネクション文字列よりコネクションを生成する
        /// </summary>
        /// <param name="connectionString">接続文字列</param>
        /// <returns></returns>
        protected abstract DbConnection CreateConnection(string connectionString);


        /// <summary>
        /// 使用バラメータマークを取得する。基本仕様は：{パラメータ名｝
        /// DBによって異なる時、継承のクラスにoverrideしてください。
        /// </summary>
        /// <returns></returns>
        public abstract string GetParamMark();

        /// <summary>
        /// DBデータアダプター生成
        /// </summary>
        /// <returns></returns>
        public abstract DbDataAdapter CreateDbDataAdapter();
    }

    public class SQLiteDBAccess : DBAccess
    {
        /// <summary>
        /// パラメータ区別の「記号」
        /// </summary>
        public const string SQLITE_PARAM_MARK = "@";


        /// <summary>
        /// コネクション文字列よりコネクションを生成する
        /// </summary>
        protected override DbConnection CreateConnection(string connectionString)
        {
            return new System.Data.SQLite.SQLiteConnection(connectionString);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connectionString"></param>
        public SQLiteDBAccess(string connectionString) : base(connectionString)
        {
        }

        public override string GetParamMark()
        {
            return SQLITE_PARAM_MARK;
        }

        public override DbDataAdapter CreateDbDataAdapter()
        {
            return new System.Data.SQLite.SQLiteDataAdapter();
        }
    }

    /// <summary>
    /// SQLServer DBの実体アクセスクラス
    /// </summary>
    public class SQLServerDBAccess : DBAccess
    {
        /// <summary>
        /// 日時の最小値（SQL Serverが用意している最小値）
        /// </summary>
        public static DateTime DateTimeMin = new DateTime(1753, 1, 1);

        /// <summary>
        /// パラメータ区別の「記号」
        /// </summary>
        public const string SQLSERVER_PARAM_MARK = "@";

        public static class Collate
        {
            public static string Japanese_CS_AS_KS_WS = "Japanese_CS_AS_KS_WS";
        }

        /// <summary>
        /// コネクション文字列よりコネクションを生成する
        /// </summary>
        protected override DbConnection CreateConnection(string connectionString)
        {
            // The connection is only created here. ConnectDB opens it.
            return new SqlConnection(connectionString);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connectionString"></param>
        public SQLServerDBAccess(string connectionString) : base(connectionString)
        {
        }

        public override string GetParamMark()
        {
            // Written in front of every DAO parameter name by DAOBase.CreateDBParameter.
            return SQLSERVER_PARAM_MARK;
        }

        public override DbDataAdapter CreateDbDataAdapter()
        {
            return new SqlDataAdapter();
        }
    }
}
