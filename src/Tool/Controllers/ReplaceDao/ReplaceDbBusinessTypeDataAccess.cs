/*
 * Empties the table managed by BusinessTypeDAO: DeleteAll sends a DELETE with no WHERE clause and
 * no parameters, so every row goes.
 */
using System.Collections.Generic;
using System.Data.Common;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;
using lanvaRen.DB.Extend.DataTable;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Controllers.ReplaceDao
{
    /// <summary>
    /// The table named by the inherited TableName is what gets cleared; everything except DeleteAll
    /// comes from BusinessTypeDAO.
    /// </summary>
    public class ReplaceDbBusinessTypeDataAccess : BusinessTypeDAO
    {
        // データベースアクセスを生成
        public ReplaceDbBusinessTypeDataAccess(DBAccess dba)
            : base(dba)
        {
        }

        /// <summary>
        /// テーブルの中身をすべて削除する
        /// </summary>
        public void DeleteAll()
        {
            // SQL文
            string sql = @"
                DELETE FROM " + this.TableName + @"
               ";
            
            // コマンドクラスを作る
            DbCommand command = this.CreateDbCommand(sql);

            // パラメータクラス
            List<ColumnParameter> columnParams = new List<ColumnParameter>();
            
            // 削除する。
            Delete(command, columnParams);
        }
    }
}
