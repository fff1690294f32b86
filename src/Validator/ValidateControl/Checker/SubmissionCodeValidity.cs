/*
 * Compares the submission code of the last submission unit, converted by
 * OriginalOrReference.ConvertCode, with the ORIGINAL_REFERENCE column of the APPLICATION_ITEM row
 * for this EctdNumber. It returns one C_MSG109 error on mismatch. The check refuses to run when
 * DoOuterAPCheck says not to, and it passes without querying when the conversion yields null.
 */
using System.Collections.Generic;
using lanvaRen.Validator.ValidateControl.Model;
using System.Linq;
using lanvaRen.Common.Constants;
using lanvaRen.DB.BaseDAO.DB;
using Dapper;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 制御用オリジナル参照申請区分の妥当性チェック
    /// </summary>
    public class SubmissionCodeValidity : AbstractCheckRuleBase
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SubmissionCodeValidity()
        {

        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public override ErrorInfoDto Validate()
        {
            if (DoOuterAPCheck == CheckDefine.DoNotOuterAp)
            {
                // Calls with this setting stop with an exception instead of returning a result.
                throw new ValidationException(ValidationException.ExceptionType.Others, "検証ツールで呼び出されました。");
            }

            var dataValue = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().SubmissionDto.SubmissionCode.DataValue;
            var submissionCode = OriginalOrReference.ConvertCode(dataValue);

            // A null conversion result passes without touching the database.
            if (submissionCode == null) return CreateErrorInfo(true, new List<string>());

            // On SQL Server a COLLATE clause naming SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS
            // is applied to ECTD_NUMBER. Dapper's QuerySingleOrDefault returns null when no row
            // matches and throws when several do.
            var originalOrReference = DbAccess.Connection.QuerySingleOrDefault<string>(@"
                SELECT
                    ORIGINAL_REFERENCE
                FROM
                    APPLICATION_ITEM
                WHERE
                    ECTD_NUMBER " + (DbAccess.IsSqlServer ? "COLLATE " + SQLServerDBAccess.Collate.Japanese_CS_AS_KS_WS : "") + " = @EctdNumber"
                , new { this.EctdNumber }, DbAccess.Transaction);

            // 検証ツールの記載と申請アイテムマスタのオリジナル/参照受付区分との整合性チェック
            if (!submissionCode.ToString().Equals(originalOrReference))
            {
                // The message shows the raw DataValue, not the converted code.
                return CreateErrorInfo(false, new List<string>() { string.Format(Resources.C_MSG109, dataValue) });
            }

            return CreateErrorInfo(true, new List<string>());
        }
    }
}
