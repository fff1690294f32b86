/*
 * Holds the SQL text a query builder produced, together with the column parameters to bind to it.
 */
using lanvaRen.DB.BaseDAO.DAO;
using System.Collections.Generic;

namespace lanvaRen.DB.Builder
{
    /// <summary>
    /// クエリビルド結果の格納クラス
    /// </summary>
    public class QueryResult
    {
        public string Query { get; set; }

        public List<ColumnParameter> Parameters { get; set; }
    }
}
