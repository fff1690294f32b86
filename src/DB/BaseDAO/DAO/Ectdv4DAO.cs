using lanvaRen.DB.BaseDAO.DB;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace lanvaRen.DB.BaseDAO.DAO
{
    /// <summary>
    /// eCTDv4用のDAOクラスです。
    /// </summary>
    public class Ectdv4DAO : DAOBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dbAccess">DB接続情報</param>
        public Ectdv4DAO(DBAccess dbAccess) : base(dbAccess)
        {
        }

        /// <summary>
        /// DbCommand生成
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        protected override DbCommand CreateDbCommand(string cmdText)
        {
            // Commands are created on the shared connection and carry no transaction until the
            // Insert, Update, Delete or Select helpers attach it.
            var command = this.dbAccess.GetConnection().CreateCommand();
            command.CommandText = cmdText;
            return command;
        }

        /// <summary>
        /// SQLServer用のパラメータを生成する
        /// </summary>
        /// <param name="parameterName">パラメータ名</param>
        /// <param name="dbType">データ型</param>
        /// <param name="value">値</param>
        /// <returns></returns>
        protected SqlParameter CreateParameter(string parameterName, SqlDbType dbType, object value)
        {
            // This builds a SqlParameter directly. It applies only with SQLServerDBAccess and
            // bypasses the DAOBase DbType mapping.
            return new SqlParameter(parameterName, dbType) { Value = value };
        }
    }
}
