/*
 * Reads the highest context group ID recorded for one eCTD number in HISTORY_CONTEXT_GROUP and
 * returns it as text. It falls back to DefaultMaxContextGroupId when no ID exists.
 */
using System.Collections.Generic;
using System.Data;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;

namespace lanvaRen.Validator.Control.DataAccess
{
    /// <summary>
    /// 履歴コンテキストグループ関連テーブルデータアクセス
    /// </summary>
    public class ContextGroup : HistoryContextGroupDAO
    {
        /// <summary>
        /// 履歴コンテキストグループID初期値
        /// </summary>
        public static readonly string DefaultMaxContextGroupId = "0";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dba">DBAccess</param>
        public ContextGroup(DBAccess dba) : base(dba) { }

        /// <summary>
        /// 履歴コンテキストグループID引き当て処理
        /// </summary>
        /// <param name="ectdNumber">ECTDNUMBER</param>
        /// <returns>履歴コンテキストグループIDの最大値</returns>
        public string SelectMaxContextGroupId(string ectdNumber)
        {
            string sql = @"
                SELECT 
                    MAX([CONTEXT_GROUP_ID]) AS MAX
                FROM
                    [HISTORY_CONTEXT_GROUP]
                WHERE
                    [ECTD_NUMBER] = @ectdNumber
                ";

            System.Data.Common.DbCommand cmd = CreateDbCommand(sql);

            List<ColumnParameter> valueDbType = new List<ColumnParameter>();
            valueDbType.Add(new ColumnParameter("ectdNumber", DbType.AnsiStringFixedLength, ectdNumber));

            DataTable results = Select(cmd, valueDbType);
            // MAX over zero rows still returns one row holding NULL, and DBNull turns into an
            // empty string, so this IsNullOrEmpty test is what sends an eCTD number with no
            // history to the "0" default.
            if (results.Rows.Count > 0 && !string.IsNullOrEmpty(results.Rows[0]["MAX"].ToString()))
            {
                // The value is returned as text, as the database formatted it, so callers that
                // need a number must parse it themselves.
                return results.Rows[0]["MAX"].ToString();
            }

            return DefaultMaxContextGroupId;
        }
    }
}
