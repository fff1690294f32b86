using System.Data;
using System.Collections.Generic;
using lanvaRen.DB.BaseDAO.DAO;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;

namespace lanvaRen.Validator.Control.DataAccess
{
    /// <summary>
    /// The data access layer implementation for checking the document reuse validty whether document's lifecycle operator is create or not, outside application.<br/>
    /// 申請の外部で、ドキュメントライフサイクルが作成されているかどうかをドキュメントの再利用が有効かどうかをチェックするためのデータアクセス層の実装。
    /// </summary>
    public class DocumentReuseValidityOutsideApplicationDataAccess : HistoryDocumentDAO
    {
        private readonly LatestDocumentDAO latestDocumentDAO;

        /// <summary>
        /// The constructor used for DAO's object initialization.<br/>
        /// DAOのオブジェクトを初期化するために使用されるコンストラクタ。
        /// </summary>
        /// <param name="dba">
        /// The object of the <see cref="DBAccess"/> class.<br/>
        /// <see cref="DBAccess"/> クラスのオブジェクト。
        /// </param>
        public DocumentReuseValidityOutsideApplicationDataAccess(DBAccess dba) : base(dba){
            latestDocumentDAO = new LatestDocumentDAO(dba);
        }

        /// <summary>
        /// Retrieved the submission unit code from history submission unit and history document table for checking the document reuse validty outside application.<br/>
        /// 申請の外部のドキュメント再利用の妥当性を検証するために履歴提出単位及び履歴ドキュメントテーブルから提出単位コードを検索しました。
        /// </summary>
        /// <param name="documentId">
        /// The document ID of the referenced tag.<br/>
        /// 参照タグのドキュメントID。
        /// </param>
        public DataTable SelectSubmissionUnitCode(string documentId)
        {
            // The filter on DOC makes the LEFT JOIN behave as an inner join: submission units with
            // no matching document row are dropped. Sorting by sequence number puts the code of
            // the earliest sequence that carries the document first.
            var sql = @"
                SELECT 
                   SUB.[CODE] AS [CODE]
                FROM
                    [lanvaren].[dbo].[HISTORY_SUBMISSION_UNIT] AS SUB
                    LEFT JOIN [lanvaren].[dbo].[HISTORY_DOCUMENT] AS DOC
                        ON DOC.[ECTD_NUMBER] = SUB.[ECTD_NUMBER]
                        AND DOC.[SEQUENCE_NUMBER] = SUB.[SEQUENCE_NUMBER]
                WHERE 
                    DOC.[DOCUMENT_ID] = @documentId
                    ORDER BY SUB.SEQUENCE_NUMBER";

            var command = CreateDbCommand(sql);
            var param = new List<ColumnParameter>
            {
                new ColumnParameter("documentId", DbType.AnsiStringFixedLength,documentId)
            };
            var result = Select(command, param);
            // Null, not an empty table, is returned when the document appears in no history
            // sequence.
            return (result.Rows.Count > 0 ? result : null);
        }

        /// <summary>
        /// Retrieved the application status from application status and latest document table for checking the document reuse validty outside application.<br/>
        /// ドキュメントの再利用が妥当かその外側の適用を確認するためのアプリケーションステータスと最新のドキュメントの表から検索されたアプリケーションステータス。
        /// </summary>
        /// <param name="referenceId">
        /// The reference ID of the referenced tag.<br/>
        /// 参照タグの参照ID。
        /// </param>
        public DataTable SelectShinsaStatus(string referenceId)
        {
            // The WHERE on DOC.DOCUMENT_ID drops status rows without a matching document, so this
            // returns only statuses of applications whose latest documents include the ID; several
            // rows can come back if the ID appears more than once.
            var sql = @"
            SELECT 
                STATUS.[application_status] AS [APPLICATION_STATUS] 
            FROM
                [lanvaren].[dbo].[application_status_ectd] AS STATUS
                    LEFT JOIN [lanvaren].[dbo].[LATEST_DOCUMENT] AS DOC
                        ON DOC.[ECTD_NUMBER] = STATUS.[ECTD_NUMBER]
            WHERE 
                DOC.[DOCUMENT_ID] = @referenceId";

            var command = CreateDbCommand(sql);
            var param = new List<ColumnParameter>
            {
                new ColumnParameter("referenceId", DbType.AnsiStringFixedLength,referenceId),
            };
            var result = Select(command, param);
            // Null signals that the document is not linked to any application status.
            return (result.Rows.Count > 0 ? result : null);
        }

        /// <summary>
        /// Retrieved the submission code from latest submission and latest document table for checking the document reuse validty outside application.<br/>
        /// ドキュメントの再利用が妥当かその外側の適用を確認するための最新の提出と最新のドキュメントの表から検索された提出コード。
        /// </summary>
        /// <param name="referenceId">
        /// The reference ID of the referenced tag.<br/>
        /// 参照タグの参照ID。
        /// </param>
        public DataTable SelectSubmissionCode(string referenceId)
        {
            // As in the status lookup, the WHERE on DOC keeps only submissions whose eCTD number
            // has this document in LATEST_DOCUMENT, which makes this an inner join in effect.
            var sql = @"
                SELECT 
                   SUB.[CODE] AS [CODE] 
                FROM
                    [lanvaren].[dbo].[LATEST_SUBMISSION] AS SUB
                        LEFT JOIN [lanvaren].[dbo].[LATEST_DOCUMENT] AS DOC
                            ON DOC.[ECTD_NUMBER] = SUB.[ECTD_NUMBER]
                WHERE 
                    DOC.[DOCUMENT_ID] = @referenceId";

            var command = CreateDbCommand(sql);
            var param = new List<ColumnParameter>
            {
                new ColumnParameter("referenceId", DbType.AnsiStringFixedLength,referenceId)
            };
            var result = Select(command, param);
            // Returns null when no latest submission is linked to the document, never an empty
            // table.
            return (result.Rows.Count > 0 ? result : null);
        }

        /// <summary>
        /// Data access layer implementation for if document id existed in data base.<br/>
        /// ドキュメントIDのデータベースに存在する場合のデータアクセス層の実装。
        /// </summary>
        /// <param name="referenceId">
        /// document id<br/>
        /// ドキュメントID
        /// </param>
        /// <returns>
        /// return true if exist, otherwise return false<br/>
        /// 存在する場合はtrue、それ以外の場合はfalseを返す
        /// </returns>
        public bool IsExists(string referenceId)
        {
            // Passing null as the second argument to SelectAll here, with only the equality
            // condition on DOCUMENT_ID, so any number of matching rows above zero counts as
            // existing.
            return latestDocumentDAO.SelectAll(new DBConditionList
            {
                { LatestDocumentDAO.DOCUMENT_ID, Operator.Eq, referenceId }
            }, null).Count > 0;
        }
    }
}
