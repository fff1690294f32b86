using System;
using System.Data;
using System.Data.SqlClient;

namespace lanvaRen.DB.BaseDAO.DAO
{
    /// <summary>
    /// DAOパラメータクラス
    /// </summary>
    public class ColumnParameter
    {
        /// <summary>
        /// カラム名を取得or設定する
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// データ型を取得or設定する
        /// </summary>
        public DbType DbType { get; set; }

        /// <summary>
        /// 入力値を取得or設定する
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ColumnParameter() : this(null, DbType.UInt16, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">カラム名</param>
        /// <param name="dbType">データ型</param>
        /// <param name="value">入力値</param>
        public ColumnParameter(string name, DbType dbType, object value)
        {
            this.Name = name;
            this.DbType = dbType;
            this.Value = value;
        }


    }
}
