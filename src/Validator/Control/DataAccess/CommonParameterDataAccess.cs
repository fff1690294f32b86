/*
 * Looks up the PARAMETER and MESSAGE columns for one common parameter ID, keeping only rows whose
 * effective period covers the given submission date. It returns the matching rows as a DataTable,
 * or null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;

namespace lanvaRen.Validator.Control.DataAccess
{
    public class CommonParameterDataAccess : CheckRuleDAO
    {
        public CommonParameterDataAccess(DBAccess dba) : base(dba) { }

        /// <summary>
        /// 共通パラメータ取得
        /// </summary>
        /// <param name="submissionApplicationDate">申請日</param>
        /// <param name="commonParameterID">共通パラメータID</param>
        /// <returns>共通パラメータ取得結果</returns>
        public DataTable SelectCommonParameter(DateTime submissionApplicationDate, string commonParameterID)
        {
            // COALESCE replaces a NULL start date with a far-past bound and a NULL end date with a
            // far-future bound, so a row with an open-ended period always matches; BETWEEN
            // includes both ends.
            string sql = @"
                SELECT
                      [PARAMETER],
                      [MESSAGE]
                FROM [COMMON_PARAMETER]
                WHERE [COMMON_PARAMETER_ID] = @commonParameterID
                  AND @submissionApplicationDate BETWEEN coalesce([EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                ";

            System.Data.Common.DbCommand cmd = CreateDbCommand(sql);

            List<ColumnParameter> valueDbType = new List<ColumnParameter>();
            valueDbType.Add(new ColumnParameter("commonParameterID", DbType.AnsiStringFixedLength, commonParameterID));
            // The date is sent as a formatted string down to milliseconds, so the full time of day
            // takes part in the range comparison.
            valueDbType.Add(new ColumnParameter("submissionApplicationDate", DbType.String, submissionApplicationDate.ToString("yyyy-MM-dd HH:mm:ss.fff")));

            DataTable results = Select(cmd, valueDbType);
            if (results.Rows.Count > 0)
            {
                return results;
            }

            // Callers must check for null, not for an empty table, when no row matches.
            return null;
        }
    }
}
