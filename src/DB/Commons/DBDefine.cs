using System.Data;

namespace lanvaRen.DB.Commons
{
    /// <summary>
    /// カラムの属性定義
    /// </summary>
    public class DBDefine
    {
        /// <summary>
        /// The SqlDbType value is translated to the matching DbType member.
        /// </summary>
        public DBDefine(string columnName, SqlDbType dbType, bool isPK)
            : this(columnName, ToDbType(dbType), isPK)
        { }

        private static DbType ToDbType(SqlDbType sqlDbType)
        {
            switch (sqlDbType)
            {
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.Binary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp:
                case SqlDbType.VarBinary: return DbType.Binary;
                case SqlDbType.Bit: return DbType.Boolean;
                case SqlDbType.Char: return DbType.AnsiStringFixedLength;
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime: return DbType.DateTime;
                case SqlDbType.Decimal: return DbType.Decimal;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return DbType.Currency;
                case SqlDbType.NChar: return DbType.StringFixedLength;
                case SqlDbType.NText:
                case SqlDbType.NVarChar: return DbType.String;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.Text:
                case SqlDbType.VarChar: return DbType.AnsiString;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.Xml: return DbType.Xml;
                case SqlDbType.Date: return DbType.Date;
                case SqlDbType.Time: return DbType.Time;
                case SqlDbType.DateTime2: return DbType.DateTime2;
                case SqlDbType.DateTimeOffset: return DbType.DateTimeOffset;
                default: return DbType.Object;
            }
        }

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
