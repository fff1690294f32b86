using System.Data;
using System.Collections.Generic;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;

namespace lanvaRen.Validator.Control.DataAccess
{
    /// <summary>
    /// The data access layer implementation for checking application status.<br/>
    /// アプリケーションステータスの確認のためのデータアクセス層の実装。
    /// </summary>
    public class ApplicationReferenceStatusDataAccess : HistoryApplicationReferenceDAO
    {
        public ApplicationReferenceStatusDataAccess(DBAccess dba) : base(dba){ }

        /// <summary>
        /// SQL Query for checking application status, whether application status is Under Shinsa progress or not.<br/>
        /// アプリケーションステータスで審査中の進行であるかどうかを確認するためのSQLクエリ。
        /// </summary>
        /// <param name="referenceId">
        /// The reference ID of the referenced tag.<br/>
        /// 参照タグの参照ID。
        /// </param>
        public DataTable SelectShinsaStatus(string referenceId)
        {
            // The COLLATE clause is placed after the column and before the equality so that the
            // comparison with the parameter uses the case, kana and width sensitive Japanese
            // collation on SQL Server; other databases get the default comparison.
            var sql = @"
            SELECT 
                STATUS.[application_status] AS [APPLICATION_STATUS] 
            FROM
                [lanvaren].[dbo].[application_status_ectd] AS STATUS
            WHERE 
                STATUS.[ECTD_NUMBER] " + (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + " = @referenceId";

            var command = CreateDbCommand(sql);
            var param = new List<ColumnParameter>
            {
                new ColumnParameter("referenceId", DbType.AnsiStringFixedLength,referenceId),
            };
            var result = Select(command, param);
            // Callers receive null rather than an empty table when the eCTD number has no status
            // row, so they must check for null before reading rows.
            return (result.Rows.Count > 0 ? result : null);
        }
    }
}
