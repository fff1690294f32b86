/*
 * Appends one row to RULE_CAPTURE that records when the validation rules were last updated and how
 * that update ended. Values are bound as parameters and passed to the inherited Insert, whose
 * ROW_AFFECTED result is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;
using lanvaRen.DB.Extend.DataTable;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Controllers
{
    /// <summary>
    /// Unlike the other inserts here, this writes no CREATE_USER_ID, and the function id comes from
    /// the caller rather than from a model.
    /// </summary>
    public class LatestRuleDataAccess : RuleCaptureDAO
    {
        // データベースアクセスを生成
        public LatestRuleDataAccess(DBAccess dba)
            : base(dba)
        {
        }

        /// <summary>
        /// ルールの更新日情報の登録
        /// </summary>
        /// <param name="ruleUpdateEndTime">検証ルール情報更新日時</param>
        /// <param name="updateResult">更新処理結果</param>
        /// <returns></returns>
        public int InsertLatestRuleUpdateDate(DateTime ruleUpdateEndTime, string updateResult, string functionId)
        {
            // SQLを生成
            string sql = @"
                INSERT INTO RULE_CAPTURE(
	                VALIDATION_RULE_UPDATE_DATE,
	                UPDATE_PROCESSING_RESULT,
                    CREATE_FUNCTION_ID,
                    CREATE_DATE
                )
                VALUES(
	                @ruleUpdateEndTime,
	                @updateResult,
                    @createFunctionId,
                    @createDate
                );";

            // DBコマンドを作る
            DbCommand command = this.CreateDbCommand(sql);

            // 列パラメータを作る
            List<ColumnParameter> cpList = new List<ColumnParameter>();
            // The update time is sent as text in yyyy-MM-dd HH:mm:ss.fff form, at millisecond
            // precision, not as a DateTime.
            cpList.Add(new ColumnParameter("ruleUpdateEndTime", System.Data.DbType.AnsiStringFixedLength, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", ruleUpdateEndTime)));
            cpList.Add(new ColumnParameter("updateResult", System.Data.DbType.AnsiStringFixedLength, updateResult));
            cpList.Add(new ColumnParameter("createFunctionId", System.Data.DbType.AnsiStringFixedLength, functionId));
            // CREATE_DATE is the local clock at the time of this call, not ruleUpdateEndTime.
            cpList.Add(new ColumnParameter("createDate", System.Data.DbType.AnsiStringFixedLength, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", DateTime.Now)));

            // 挿入処理
            return this.Insert(command, cpList, DAOParam.INSERT_MODE.ROW_AFFECTED);
        }
    }
}
