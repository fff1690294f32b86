using System.Data;

namespace lanvaRen.DB.Commons
{
    /// <summary>
    /// カラムの属性定義
    /// </summary>
    public class DBDefine
    {
        /// <summary>
        /// The SqlDbType value is translated to the matching DbType member, as SqlParameter maps them.
        /// </summary>
        public DBDefine(string columnName, SqlDbType dbType, bool isPK)
            : this(columnName, new System.Data.SqlClient.SqlParameter { SqlDbType = dbType }.DbType, isPK)
        { }

        /// <summary>
        /// Not a key column.
        /// </summary>
        public DBDefine(string columnName, DbType dbType)
            : this(columnName, dbType, false)
        { }

        /// <summary>
        /// Columns made this way have no database default, so a null value is always inserted
        /// explicitly.
        /// </summary>
        public DBDefine(string columnName, DbType dbType, bool isPK)
            : this(columnName, dbType, isPK, false)
        { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <param name="dbType">DBの型。benumのSqlDbTypeが入っている</param>
        /// <param name="isPK">このカラムがインサートのときにバインドが必要化を示します。</param>
        /// <param name="hasDefautValue">DBのデフォルト値が設定されているか否か</param>
        public DBDefine(string columnName, DbType dbType, bool isPK, bool hasDefautValue)
        {
            this.ColumnName = columnName;
            this.DbType = dbType;
            this.IsPK = isPK;
            this.HasDefaultValue = hasDefautValue;
        }

        public string ColumnName { get; set; }  // カラム名

        public DbType DbType { get; set; }      // バインドの型

        /// <summary>
        /// Marks the where-clause column in update, and excludes it from the upsert set clause.
        /// </summary>
        public bool IsPK { get; set; }    // PKかどうか

        /// <summary>
        /// When true, a null insert value leaves the column out so the database default applies.
        /// </summary>
        public bool HasDefaultValue { get; set; }    // カラムのデフォルト値の有無
    }
}
