/*
 * Pairs a column name with a comparison operator, a value and an optional collation. It forms one
 * WHERE term or one column value for the DAO statement builders, and the two-argument constructor
 * defaults to equality.
 */
namespace lanvaRen.DB.Commons
{
    /// <summary>
    /// 検索・更新の条件
    /// </summary>
    public class DBCondition
    {
        public DBCondition(string columnName, Operator op, object value, string collate = null)
        {
            this.ColumnName = columnName;
            this.Operator = op;
            this.Value = value;
            this.Collate = collate;
        }

        /// <summary>
        /// =含有のconditionのコンストラクタ
        /// </summary>
        public DBCondition(string columnName, object value)
            : this(columnName, Operator.Eq, value, null)
        {
        }

        public string ColumnName { get; set; }

        public Operator Operator { get; set; }

        public object Value { get; set; }

        public string Collate { get; set; }
    }
}
