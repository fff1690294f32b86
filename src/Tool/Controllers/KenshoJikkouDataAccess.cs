/*
 * Records and reads rows of VERFICATION_EXECUTION_MANAGEMENT, where a validation run is identified
 * by ECTD_RECEPTION_NUMBER together with SERIAL_NUMBER. SelectMaxRenban reads the highest
 * SERIAL_NUMBER stored for one reception number. Insert writes one new row from an
 * MVerficationExecutionManagement model. Both build parameterized SQL and turn it into a command
 * with the inherited CreateDbCommand. They then pass the command and a ColumnParameter list to the
 * inherited Select or Insert, so both work through the DBAccess given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.DAO;
using lanvaRen.DB.Extend.DataTable;
using lanvaRen.DB.Model;

namespace lanvaRen.Tool.Controllers
{
    /// <summary>
    /// Inherits command creation, Select and the three-argument Insert from
    /// VerficationExecutionManagementDAO; the constructor only forwards the DBAccess.
    /// </summary>
    public class KenshoJikkouDataAccess : VerficationExecutionManagementDAO
    {
        // データベースアクセスを生成
        public KenshoJikkouDataAccess(DBAccess dba)
            : base(dba)
        {
        }

        /// <summary>
        /// MAX連番の取得
        /// </summary>
        /// <param name="ectdNumber"></param>
        /// <returns></returns>
        public System.Data.DataRow SelectMaxRenban(string ectdNumber)
        {
            // SQLを生成
            string sql = @"
                SELECT 
                    MAX(SERIAL_NUMBER) AS MAXRENBAN
                FROM
                    [VERFICATION_EXECUTION_MANAGEMENT]
                WHERE
                    ECTD_RECEPTION_NUMBER = @ectdNumber
               ";

            // コマンドを生成
            DbCommand command = this.CreateDbCommand(sql);

            // 列パラメータを生成
            List<ColumnParameter> cpList = new List<ColumnParameter>();
            // The parameter name must match the @ectdNumber placeholder, and binding keeps the
            // reception number out of the SQL text.
            cpList.Add(new ColumnParameter("ectdNumber", System.Data.DbType.AnsiStringFixedLength, ectdNumber));

            // SQLを生成し、DataTableで返却
            var dt = this.Select(command, cpList);
            // MAX without GROUP BY yields one row even when no row matches, and in that case
            // MAXRENBAN is DBNull. Null comes back only when Select returns an empty table, so
            // callers must handle both outcomes.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }


        // 挿入
        public int Insert(MVerficationExecutionManagement model)
        {
            // SQLを生成
            string sql = @"
                INSERT INTO VERFICATION_EXECUTION_MANAGEMENT(
                    ECTD_RECEPTION_NUMBER,
                    SERIAL_NUMBER,
                    BUSINESS_TYPE,
                    APPLICATION_DATE,
                    VERFICATION_MODE,
                    PDF_ANNOTAION_CHECK,
                    VERFICATION_START_DATE,
                    VERFICATION_END_DATE,
                    CREATE_USER_ID,
                    CREATE_FUNCTION_ID,
                    CREATE_DATE
                )
                VALUES(
                    @ectdNumber,
                    @renban,
                    @gyomuShubetu,
                    @applicationDate,
                    @kenshoMode,
                    @pdfCheck,
                    @startDate,
                    @enddate,
                    @createUserId,
                    @createFunctionId,
                    @createDate
                )";

            // The command carries only the SQL text; the base Insert attaches the values from
            // columnParams.
            DbCommand command = this.CreateDbCommand(sql);

            // Each name must match one @placeholder in VALUES. The three model dates and
            // CREATE_DATE are sent as text in yyyy-MM-dd HH:mm:ss.fff form, at millisecond
            // precision. CREATE_USER_ID is the login name of the account running the process, not
            // a model value, and CREATE_DATE is the local clock at the moment of the call.
            List<ColumnParameter> columnParams = new List<ColumnParameter>() {
                new ColumnParameter("ectdNumber",DbType.AnsiStringFixedLength, model.EctdReceptionNumber),
                new ColumnParameter("renban",DbType.Double, model.SerialNumber),
                new ColumnParameter("gyomuShubetu",DbType.AnsiStringFixedLength, model.BusinessType),
                new ColumnParameter("applicationDate",DbType.AnsiStringFixedLength, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", model.ApplicationDate)),
                new ColumnParameter("kenshoMode",DbType.AnsiStringFixedLength, model.VerficationMode),
                new ColumnParameter("pdfCheck",DbType.AnsiStringFixedLength, model.PdfAnnotationCheck),
                new ColumnParameter("startDate",DbType.AnsiStringFixedLength, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", model.VerficationStartDate)),
                new ColumnParameter("enddate",DbType.AnsiStringFixedLength, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", model.VerficationEndDate)),
                new ColumnParameter("createUserId",DbType.AnsiStringFixedLength, Environment.UserName),
                new ColumnParameter("createFunctionId",DbType.AnsiStringFixedLength, model.CreateFunctionId),
                new ColumnParameter("createDate",DbType.AnsiStringFixedLength, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", DateTime.Now))
            };

            // Calls the inherited three-argument Insert overload, not this method, and returns
            // what it reports in ROW_AFFECTED mode.
            return this.Insert(command, columnParams, DAOParam.INSERT_MODE.ROW_AFFECTED);
        }
    }
}
