/*
 * Reads and writes VERFICATION_RESULT_STORAGE, which holds one result row per submission under a
 * reception number and serial number. SelectValidationResult fetches the rows for one run and
 * builds VerficationResult objects. It turns the stored edition, lifecycle and result codes into
 * display text: the first two go through GetDisplayName and the Define lookups, the result through
 * a ValidationResultNameRepository. Insert writes one MVerficationResultStorage model. It stamps
 * the creating user from the process account and the creation time from the local clock.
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
using lanvaRen.Tool.Models;
using lanvaRen.Tool.Repositories;

namespace lanvaRen.Tool.Controllers
{
    /// <summary>
    /// Column name constants such as ECTD_RECEPTION_NUMBER and the Select, Insert and
    /// CreateDbCommand helpers used here come from VerficationResultStorageDAO.
    /// </summary>
    public class KenshoKekkaDataAccess : VerficationResultStorageDAO
    {
        // データベースアクセスを生成
        public KenshoKekkaDataAccess(DBAccess dba)
            : base(dba)
        {
        }

        /// <summary>
        /// Every call builds a new ValidationResultNameRepository, whose constructor queries the
        /// generic code table. One call therefore runs that lookup query and then the result query.
        /// SERIAL_NUMBER filters the rows but is not selected, so the returned objects do not carry
        /// it.
        /// </summary>
        public List<VerficationResult> SelectValidationResult(string ectdNumber, int renban)
        {
            // 検証結果名称リポジトリ
            var validationResultNameRepository = new ValidationResultNameRepository(dbAccess);

            // SQLを生成
            string sql = @"
                SELECT 
                    ECTD_RECEPTION_NUMBER,
                    SUBMISSION_SERIAL_NUMBER,
                    FIRST_EDITION_REVISED,
                    LIFE_CYCLE_TYPE,
                    VALIDATION_RESULT
                FROM
                    [VERFICATION_RESULT_STORAGE]
                WHERE
                    ECTD_RECEPTION_NUMBER = @ectdNumber
                    AND SERIAL_NUMBER = @renban
               ";
            sql = sql.Replace("\\r\\n", "");

            // パラメータを作る
            List<ColumnParameter> cpList = new List<ColumnParameter>();
            // The name matches the @ectdNumber placeholder; binding keeps the reception number out
            // of the SQL text.
            cpList.Add(new ColumnParameter("ectdNumber", DbType.AnsiStringFixedLength, ectdNumber));
            // The int serial is widened to decimal before binding, for example 3 becomes 3m, under
            // the Double parameter type.
            cpList.Add(new ColumnParameter("renban", DbType.Double, Convert.ToDecimal(renban)));

            // DBコマンドを作る
            DbCommand command = this.CreateDbCommand(sql);

            // データ取得
            DataTable dt = this.Select(command, cpList);
            // No matching rows gives an empty list, so callers never receive null from this
            // method.
            if (dt.Rows.Count == 0)
            {
                return new List<VerficationResult>();
            }

            // 返却
            List<VerficationResult> result = new List<VerficationResult>();

            // One VerficationResult per row, in the order the table returns them; the query has no
            // ORDER BY.
            foreach (DataRow dr in dt.Rows)
            {
                // The reception number is copied as text. The edition and lifecycle columns become
                // display names, or an empty string if their lookup throws. The result code is
                // replaced by the repository's name for it.
                VerficationResult vr = new VerficationResult
                {
                    EctdReceptionNumber = dr[ECTD_RECEPTION_NUMBER].ToString(),
                    SubmissionSerialNumber = dr.GetColumnIntEx(SUBMISSION_SERIAL_NUMBER),
                    FirstEditionReviced = GetDisplayName(DisplayNameId.firstEditionRevised, dr),
                    LifeCycleType = GetDisplayName(DisplayNameId.lifeCycleType, dr),
                    ValidationResult = validationResultNameRepository.Get(dr[VALIDATION_RESULT].ToString())
                };

                result.Add(vr);
            }

            // Same count as dt.Rows, since every row adds exactly one element.
            return result;
        }

        // 挿入
        public int Insert(MVerficationResultStorage model)
        {
            // SQLを生成
            string sql = @"
                INSERT INTO VERFICATION_RESULT_STORAGE(
                    ECTD_RECEPTION_NUMBER,
                    SERIAL_NUMBER,
                    SUBMISSION_SERIAL_NUMBER,
                    FIRST_EDITION_REVISED,
                    LIFE_CYCLE_TYPE,
                    VALIDATION_RESULT,
                    CREATE_USER_ID,
                    CREATE_FUNCTION_ID,
                    CREATE_DATE
                )
                VALUES(
                    @ectdNumber,
                    @renban,
                    @submissionSerialNumber,
                    @firstEditionRevised,
                    @lifecycle,
                    @validationResult,
                    @createUserId,
                    @createFunctionId,
                    @createDate
                )
               ";

            DbCommand command = this.CreateDbCommand(sql);

            List<ColumnParameter> columnParams = new List<ColumnParameter>() {
                new ColumnParameter("ectdNumber",DbType.AnsiStringFixedLength, model.EctdReceptionNumber),
                new ColumnParameter("renban",DbType.Double, Convert.ToDecimal(model.SerialNumber)),
                new ColumnParameter("submissionSerialNumber",DbType.Double, Convert.ToDecimal(model.SubmissionSerialNumber)),
                new ColumnParameter("firstEditionRevised",DbType.AnsiStringFixedLength, model.FirstEditionRevised),
                new ColumnParameter("lifecycle",DbType.AnsiStringFixedLength, model.LifeCycleType),
                new ColumnParameter("validationResult",DbType.AnsiStringFixedLength, model.ValidationResult),
                new ColumnParameter("createUserId",DbType.AnsiStringFixedLength, Environment.UserName),
                new ColumnParameter("createFunctionId",DbType.AnsiStringFixedLength, model.CreateFunctionId),
                new ColumnParameter("createDate",DbType.AnsiStringFixedLength, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", DateTime.Now))
            };

            return this.Insert(command, columnParams, DAOParam.INSERT_MODE.ROW_AFFECTED);
        }

        /// <summary>
        /// 表示名を取得する
        /// </summary>
        /// <param name="id">表示名ID</param>
        /// <param name="dr">データレコード</param>
        /// <returns></returns>
        private string GetDisplayName(DisplayNameId id, DataRow dr)
        {
            // Stays empty when the id matches no case or when the lookup inside the try throws.
            var retureValue = string.Empty;

            // 存在しない場合、空文字を返却
            try
            {
                // Any exception in this block is swallowed by the empty catch, for example a
                // missing column or a failure in a Define lookup, and the caller then sees an
                // empty string.
                switch (id)
                {
                    // Reads FIRST_EDITION_REVISED as text and passes it to
                    // Define.GetEditionDispName.
                    case DisplayNameId.firstEditionRevised:
                        // 「1:初版,2:改訂」を「初版,改訂」にして返却
                        retureValue = Define.GetEditionDispName(dr[FIRST_EDITION_REVISED].ToString());
                        break;
                    // Reads LIFE_CYCLE_TYPE as text and passes it to Define.GetLifeCycleName.
                    case DisplayNameId.lifeCycleType:
                        // 「1:申請者共通,2:GALLARIA」を「申請者共通,GALLARIA」にして返却
                        retureValue = Define.GetLifeCycleName(dr[LIFE_CYCLE_TYPE].ToString());
                        break;
                }
            }
            catch
            {

            }

            // Never null: either the Define result or the initial empty string.
            return retureValue;
        }

        #region 表示名ID列挙型
        /// <summary>
        /// 表示名ID列挙型
        /// </summary>
        private enum DisplayNameId
        {
            /// <summary>
            /// Selects the FIRST_EDITION_REVISED branch in GetDisplayName.
            /// </summary>
            firstEditionRevised,
            /// <summary>
            /// Selects the LIFE_CYCLE_TYPE branch. A new member needs its own case, or
            /// GetDisplayName returns an empty string for it.
            /// </summary>
            lifeCycleType,
        }
        #endregion
    }
}
