/*
 * A list of column definitions that can look up a definition by exact column name and render all
 * column names as one comma-separated SQL fragment. The DAO base uses the lookup to find each
 * column's bind type and the rendering to build INSERT column lists.
 */
using lanvaRen.DB.Builder;
using System.Collections.Generic;
using System.Text;

namespace lanvaRen.DB.Commons
{
    /// <summary>
    /// 複数のDefineをまとめて扱うためのコレクションクラスです。
    /// </summary>
    public class DBDefineList : List<DBDefine>
    {
        /// <summary>
        /// コンストラクト
        /// </summary>
        public DBDefineList()
        {

        }

        /// <summary>
        /// コンストラクト
        /// </summary>
        public DBDefineList(params DBDefine[] dBDefine) : base(dBDefine)
        {

        }
        /// <summary>
        /// コンストラクト
        /// </summary>
        public DBDefineList(IEnumerable<DBDefine> collection)
            : base(collection)
        {
            // NOP
        }

        /// <summary>
        /// 指定の名前を持つDefineを返却します。
        /// <para>Defintionが存在しない場合はnullを返却します。</para>
        /// </summary>
        public DBDefine GetDefine(string columnName)
        {
            foreach (DBDefine item in this)
            {
                // The comparison is ordinal and case-sensitive, so a name differing only in case
                // is not found; if names repeat, the first match wins.
                if (string.Equals(columnName, item.ColumnName))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// カラム名をカンマ区切りで返却します。
        /// </summary>
        public StringBuilder GetTargetSql()
        {
            List<string> list = new List<string>();
            StringBuilder tempSql = new StringBuilder();
            foreach (DBDefine item in this)
            {
                list.Add(item.ColumnName);
            }
            // An empty list yields an empty builder rather than null, so callers can format it
            // straight into a statement.
            if (list.Count > 0)
            {
                tempSql.AppendFormat("{0}", string.Join(", ", list.ToArray()));
            }

            return tempSql;
        }

        /// <summary>
        /// SELECT用のカラム名をカンマ区切りで返却します。
        /// </summary>
        public StringBuilder GetTargetSqlForSelect()
        {
            StringBuilder tempSql = new StringBuilder();

            foreach (DBDefine item in this)
            {
                // A separator is added only once the builder already holds text, so columns A, B,
                // C give "A, B, C", the same text GetTargetSql produces.
                if (tempSql.Length != 0)
                {
                    tempSql.Append(", ");
                }

                tempSql.AppendFormat("{0}", item.ColumnName);
            }

            return tempSql;
        }
    }
}
