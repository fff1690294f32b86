/*
 * Removes all rows from the table behind CheckRuleParameterDAO with an unconditional DELETE that
 * takes no parameters.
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
    /// Only DeleteAll is defined here. The table name and the Delete and CreateDbCommand helpers
    /// come from CheckRuleParameterDAO.
    /// </summary>
    public class ReplaceDbCheckRuleParameterDataAccess : CheckRuleParameterDAO
    {
        // データベースアクセスを生成
        public ReplaceDbCheckRuleParameterDataAccess(DBAccess dba)
            : base(dba)
        {
        }

        // テーブルの中身をすべて削除する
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
