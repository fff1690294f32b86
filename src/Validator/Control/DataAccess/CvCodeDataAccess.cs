/*
 * Loads controlled-vocabulary rows joined with their code values and related keyword settings, and
 * returns them as a DataTable. One method keeps only rows effective on a submission date and the
 * other applies no filter. Both select the same column list, so code that reads the result by
 * column name works with either. Each returns null rather than an empty table when the query
 * yields no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;

namespace lanvaRen.Validator.Control.DataAccess
{
    /// <summary>
    /// CVコード取得データアクセス
    /// </summary>
    public class CvCodeDataAccess : CheckRuleDAO
    {
        public CvCodeDataAccess(DBAccess dba) : base(dba) { }

        /// <summary>
        /// CVコード取得
        /// </summary>
        /// <param name="submissionApplicationDate">申請日</param>
        /// <returns>CVコード取得結果</returns>
        public DataTable SelectCodeValue(DateTime submissionApplicationDate)
        {
            // The LEFT JOINs keep the CV columns even where no code or related keyword row
            // matches, leaving the joined columns NULL. A CV with several codes, or a code with
            // several related rows, produces one row per combination.
            string sql = @"
                SELECT 
                    CV.[OID],
                    CV.[CV_TYPE],
                    CV.[KEYWORD_TYPE_1],
                    CODE.[CODE_VALUE],
                    CODE.[KEYWORD_TYPE_2],
                    RELATED.[RELATED_KEYWORD_TYPE],
                    RELATED.[OPTIONALITY] 
                FROM [CV] AS CV
                    LEFT JOIN [CV_CODE] AS CODE
                        ON CV.[CV_ID] = CODE.[CV_ID]
                    LEFT JOIN [COU_KEYWORD_RELATED] AS RELATED
                        ON CODE.[CV_ID] = RELATED.[CV_ID]
                        AND CODE.[CODE_VALUE] = RELATED.[COU_CD_CODE_VALUE]
                WHERE 
                  @submissionApplicationDate BETWEEN coalesce([EFFECTIVE_START_DATE],'1900-01-01 00:00:00.000') AND coalesce([EFFECTIVE_END_DATE],'9999-12-31 00:00:00.000')
                ";

            System.Data.Common.DbCommand cmd = CreateDbCommand(sql);

            List<ColumnParameter> valueDbType = new List<ColumnParameter>();
            // The format string writes literal zeros for the time part, so any time of day is
            // dropped and only the calendar day is compared, unlike the common parameter lookup,
            // which keeps the time.
            valueDbType.Add(new ColumnParameter("submissionApplicationDate", DbType.String, submissionApplicationDate.ToString("yyyy-MM-dd 00:00:00.000")));

            DataTable results = Select(cmd, valueDbType);
            if (results.Rows.Count > 0)
            {
                return results;
            }

            return null;
        }

        /// <summary>
        /// Uses the same joins and columns as SelectCodeValue but has no effective-date filter, so
        /// rows from every effective period are returned.
        /// </summary>
        public DataTable SelectAllCodeValue()
        {
            string sql = @"
                SELECT 
                    CV.[OID],
                    CV.[CV_TYPE],
                    CV.[KEYWORD_TYPE_1],
                    CODE.[CODE_VALUE],
                    CODE.[KEYWORD_TYPE_2],
                    RELATED.[RELATED_KEYWORD_TYPE],
                    RELATED.[OPTIONALITY] 
                FROM [CV] AS CV
                    LEFT JOIN [CV_CODE] AS CODE
                        ON CV.[CV_ID] = CODE.[CV_ID]
                    LEFT JOIN [COU_KEYWORD_RELATED] AS RELATED
                        ON CODE.[CV_ID] = RELATED.[CV_ID]
                        AND CODE.[CODE_VALUE] = RELATED.[COU_CD_CODE_VALUE]
                ";

            System.Data.Common.DbCommand cmd = CreateDbCommand(sql);

            // The query has no parameters, so an empty parameter list is passed to Select.
            List<ColumnParameter> valueDbType = new List<ColumnParameter>();

            DataTable results = Select(cmd, valueDbType);
            if (results.Rows.Count > 0)
            {
                return results;
            }

            // Null, not an empty table, tells the caller that the query found no rows.
            return null;
        }
    }
}
