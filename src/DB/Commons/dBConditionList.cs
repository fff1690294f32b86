/*
 * A list of column conditions, with lookup by column name and shorthand Add overloads that build
 * the DBCondition in place.
 */
using System.Collections.Generic;

namespace lanvaRen.DB.Commons
{
    /// <summary>
    /// 複数のDBConditionをまとめて扱うためのコレクションクラスです。
    /// </summary>
    public class DBConditionList : List<DBCondition>
    {
        public DBConditionList()
        {
            // NOP
        }

        public DBConditionList(IEnumerable<DBCondition> collection)
            : base(collection)
        {
            // NOP
        }

        /// <summary>
        /// カラム名からDBConditionを取得する
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <returns>DBCondition</returns>
        public DBCondition GetDBCondition(string columnName)
        {
            // Returns the first condition whose column name matches exactly and case-sensitively,
            // or null when none does; the DAO builders treat null as "this column has no value".
            return this.Find(condition => string.Equals(columnName, condition.ColumnName));
        }

        /// <summary>
        /// DBConditionList#add()のオーバーロード
        /// </summary>
        public void Add(string columnName, object value)
        {
            // Builds an equality condition with no collation. Duplicates are not checked, so
            // adding a column twice keeps both entries.
            base.Add(new DBCondition(columnName, value));
        }

        /// <summary>
        /// DBConditionList#add()のオーバーロード
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <param name="op">演算子</param>
        /// <param name="value">値</param>
        public void Add(string columnName, Operator op, object value)
        {
            base.Add(new DBCondition(columnName, op, value));
        }
    }
}
