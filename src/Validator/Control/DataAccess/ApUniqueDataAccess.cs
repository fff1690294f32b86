using System.Linq;
using Dapper;
using lanvaRen.DB.BaseDAO.DB;

namespace lanvaRen.Validator.Control.DataAccess
{
    /// <summary>
    /// The data access layer implimentation for AP unique check.<br/>
    /// AP uniqueチェックのためのデータアクセス層の実装。
    /// </summary>
    public class ApUniqueDataAccess
    {
        private readonly DBAccess dbAccess;

        /// <summary>
        /// The constructor used for DAO's object initialization.<br/>
        /// DAOのオブジェクトを初期化するために使用されるコンストラクタ。
        /// </summary>
        /// <param name="dbAccess">
        /// The object of the <see cref="DBAccess"/> class.<br/>
        /// <see cref="DBAccess"/> クラスのオブジェクト。
        /// </param>
        public ApUniqueDataAccess(DBAccess dbAccess)
        {
            this.dbAccess = dbAccess;
        }

        /// <summary>
        /// Data Access Layer for Life Cycle ID's unique check. [ID624]<br/>
        /// Life Cycle ID一意チェックのデータアクセス層。[ID624]
        /// </summary>
        /// <param name="uuid">
        /// The UUID of the sequence.<br/>
        /// シーケンスのUUID。
        /// </param>
        /// <param name="ectdNumber">
        /// The ectd number of the sequence.<br/>
        /// シーケンスのectd番号。
        /// </param>
        /// <returns>
        /// True or False.<br/>
        /// 真か偽か。
        /// </returns>
        public bool UuidExistsInApplications(string uuid, string ectdNumber)
        {
            // Snake-case columns such as SUBMISSION_UNIT_ID map onto members only with this flag
            // on; it is a process-wide Dapper setting, so it also affects every other Dapper query
            // run afterwards.
            DefaultTypeMap.MatchNamesWithUnderscores = true;
            // Eight ID columns (submission unit, submission, review and application, each in a
            // history or latest table and a temp table) are searched; UNION drops duplicate IDs,
            // so the list is empty exactly when no other eCTD number holds this UUID.
            var result = dbAccess.Connection.Query<object>(@"
                SELECT 
                    [SUBMISSION_UNIT_ID]
                FROM
                    [HISTORY_SUBMISSION_UNIT]
                WHERE 
                    @uuid = [SUBMISSION_UNIT_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " + 
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + @"
                UNION
                SELECT
                    [SUBMISSION_UNIT_ID]
                FROM
                    [TEMP_SUBMISSION_UNIT]
                WHERE
                    @uuid = [SUBMISSION_UNIT_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + @"
                UNION
                SELECT
                    [SUBMISSION_ID]
                FROM
                    [LATEST_SUBMISSION]
                WHERE
                    @uuid = [SUBMISSION_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + @"
                UNION
                SELECT
                    [SUBMISSION_ID]
                FROM
                    [TEMP_SUBMISSION]
                WHERE
                    @uuid = [SUBMISSION_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + @"
                UNION
                SELECT
                    [REVIEW_ID]
                FROM
                    [LATEST_REVIEW]
                WHERE
                    @uuid = [REVIEW_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + @"
                UNION
                SELECT
                    [REVIEW_ID]
                FROM
                    [TEMP_REVIEW]
                WHERE
                    @uuid = [REVIEW_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + @"
                UNION
                SELECT
                    [APPLICATION_ID]
                FROM
                    [LATEST_APPLICATION]
                WHERE
                    @uuid = [APPLICATION_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + @"
                UNION
                SELECT
                    [APPLICATION_ID]
                FROM
                    [TEMP_APPLICATION]
                WHERE
                    @uuid = [APPLICATION_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty), new
                {
                    uuid = uuid,
                    ectdNumber = ectdNumber
                }, dbAccess.Transaction).ToList();
            // Any row means the UUID is already used by a different eCTD number; rows carrying the
            // same eCTD number are excluded above, so a sequence never clashes with its own
            // earlier entries.
            return result.Any();
        }

        /// <summary>
        /// Data Access Layer for Document UUID's unique check. [ID817]<br/>
        /// ドキュメントUUID一意チェックのデータアクセス層。[ID817]
        /// </summary>
        /// <param name="docOid">
        /// The document OID of the sequence.<br/>
        /// シーケンスのドキュメントOID。
        /// </param>
        /// <param name="ectdNumber">
        /// The ectd number of the sequence.<br/>
        /// シーケンスのectd番号。
        /// </param>
        public bool UuidExistsInDocuments(string docOid, string ectdNumber)
        {
            // The COLLATE suffix on SQL Server makes the eCTD number comparison case, accent, kana
            // and width sensitive, so numbers differing only in those respects count as different.
            // LATEST_DOCUMENT and TEMP_DOCUMENT are both searched; the list is empty exactly when
            // no other eCTD number holds this document ID.
            var result = dbAccess.Connection.Query<object>(@"
                SELECT 
                    [DOCUMENT_ID]
                FROM
                    [LATEST_DOCUMENT]
                WHERE 
                    @docOid = [DOCUMENT_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty) + @"
                UNION
                SELECT
                    [DOCUMENT_ID]
                FROM
                    [TEMP_DOCUMENT]
                WHERE
                    @docOid = [DOCUMENT_ID]
                    AND @ectdNumber != [ECTD_NUMBER] " +
                    (dbAccess.IsSqlServer ? $"COLLATE {SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS}" : string.Empty), new
                {
                    docOid = docOid,
                    ectdNumber = ectdNumber
                }, dbAccess.Transaction).ToList();
            return result.Any();
        }
    }
}
