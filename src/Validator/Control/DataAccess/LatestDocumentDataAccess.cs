/*
 * Reads single columns of LATEST_DOCUMENT for a document ID: one method returns the REFERENCE_PATH
 * rows and the other the DESCRIPTION rows. Each returns the whole result table, so if several rows
 * share the ID, all of them come back. Each returns null instead of an empty table when none
 * match. The table is named with a fixed database and schema prefix, unlike the other data access
 * classes here, which give only the table name.
 */
using System.Collections.Generic;
using System.Data;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;

namespace lanvaRen.Validator.Control.DataAccess
{
    /// <summary>
    /// 「LatestDocumentDataAccess」
    /// 最新資料管理表アクセス
    /// </summary>
    public class LatestDocumentDataAccess : CheckRuleDAO
    {
        public LatestDocumentDataAccess(DBAccess dba) : base(dba) { }

        /// <summary>
        /// 「SelectReferencePathId」
        /// 参照パスIDを取得する
        /// </summary>
        /// <param name="documentId">documentId</param>
        /// <returns>取得結果</returns>
        public DataTable SelectReferencePathId(string documentId)
        {
            var sql = @"
                SELECT 
                    [REFERENCE_PATH]
                FROM
                    [lanvaren].[dbo].[LATEST_DOCUMENT] 
                WHERE
                    [DOCUMENT_ID] = @documentId";

            var cmd = CreateDbCommand(sql);

            var valueDbType = new List<ColumnParameter>()
            {
                new ColumnParameter("documentId", DbType.AnsiStringFixedLength, documentId),
            };

            var results = Select(cmd, valueDbType);
            if (results.Rows.Count > 0)
            {
                return results;
            }

            return null;
        }

        /// <summary>
        /// 「SelectDescription」
        /// DESCRIPTIONを取得する
        /// </summary>
        /// <param name="documentId">documentId</param>
        /// <returns>取得結果</returns>
        public DataTable SelectDescription(string documentId)
        {
            var sql = @"
                SELECT 
                    [DESCRIPTION]
                FROM
                    [lanvaren].[dbo].[LATEST_DOCUMENT] 
                WHERE
                    [DOCUMENT_ID] = @documentId";

            var cmd = CreateDbCommand(sql);

            var valueDbType = new List<ColumnParameter>()
            {
                new ColumnParameter("documentId", DbType.AnsiStringFixedLength, documentId),
            };

            var results = Select(cmd, valueDbType);
            if (results.Rows.Count > 0)
            {
                return results;
            }

            // Callers must check for null before reading Rows.
            return null;
        }
    }
}
