/*
 * Builds a parameterized SELECT string and its parameter list from a DAO's table name and column
 * definitions. Clauses are appended in a fixed order: select, optional top, the columns, from,
 * where, and optional limit. The where conditions are joined with "and".
 */
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.Commons;
using lanvaRen.DB.Model;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lanvaRen.DB.Builder
{
    /// <summary>
    /// SQLクエリを組み立てるクラス
    /// </summary>
    /// <typeparam name="TDBModel"></typeparam>
    public class QueryBuilder<TDBModel> where TDBModel : ModelBase, new()
    {
        /// <summary>
        /// 抽出するカラム名
        /// </summary>
        public IEnumerable<string> SelectColumns { private get; set; } = new List<string>();
        /// <summary>
        /// where句の条件
        /// </summary>
        public DBConditionList WhereConditions { private get; set; } = new DBConditionList();
        /// <summary>
        /// from句にわたすDAO
        /// </summary>
        private readonly NormalDAOBase<TDBModel> fromTable;
        /// <summary>
        /// LIMIT句
        /// </summary>
        public int? Limit { private get; set; } = null;

        /// <summary>
        /// Optional row cap written as "top N" right after "select". Null leaves it out.
        /// </summary>
        public int? Top { private get; set; } = null;

        /// <summary>
        /// クエリビルダのインスタンスを生成する
        /// </summary>
        /// <param name="dao">対象のテーブルのDAO</param>
        public QueryBuilder(NormalDAOBase<TDBModel> dao)
        {
            this.fromTable = dao;
        }

        /// <summary>
        /// クエリとパラメータを取得する
        /// </summary>
        /// <returns></returns>
        public QueryResult GetQueryString()
        {
            StringBuilder sql = new StringBuilder();

            // segment select
            sql.Append("select");

            if (Top != null)
            {
                sql.Append($" top {Top}");
            }
            // The column names are written as given and separated by ", ".
            sql.Append($" {string.Join(", ", SelectColumns)}");

            // segment WHERE
            var conditions = new List<string>();
            var parameters = new List<ColumnParameter>();
            for (int i = 0; i < WhereConditions.Count; i++)
            {
                DBCondition condition = WhereConditions[i];
                // Parameters are numbered from one with three digits: the first condition gets
                // P001 and the tenth gets P010.
                string needParameter = $"P{(i + 1):D3}";
                // The SQL uses the column name and DbType from the DAO's definition for this
                // column, not the condition's own name string.
                DBDefine define = fromTable.DefineList.GetDefine(condition.ColumnName);
                parameters.Add(new ColumnParameter(needParameter, define.DbType, condition.Value));
                // For example, a condition with collation Japanese_CS_AS_KS_WS and operator
                // SqlString "=" on a column Name gives "Name COLLATE Japanese_CS_AS_KS_WS =
                // @P001". The "@" is fixed here, and it matches the mark that
                // DAOBase.CreateDBParameter prepends.
                conditions.Add(define.ColumnName + (condition.Collate == null ? "" : " COLLATE " + condition.Collate) + " " + condition.Operator.SqlString + " @" + needParameter);
            }

            // segment from
            sql.Append($" from {fromTable.TableName}");

            // With no conditions, the where clause is left out and the parameter list is empty.
            if (conditions.Count > 0)
            {
                sql.Append($" where {string.Join(" and ", conditions)}");
            }

            if (Limit != null)
            {
                sql.Append($" limit {Limit}");
            }

            // The parameters are in the same order as the placeholders, one per condition.
            return new QueryResult { Query = sql.ToString() ,Parameters = parameters};
        }
    }
}
