/*
 * Names the keyword types used across the code as string constants and resolves the lifecycle of a
 * submission unit. LifeCycleHelper keeps two lookup tables, one keyed by the numeric
 * SubmissionUnitCode and one by the JpSubmissionUnit code string; each maps the CTD code to
 * Application and the response code to Response, and any other key, including the 'other' code and
 * null, yields null. FetchFromSubmissionUnit reads the numeric code for one eCTD number and
 * sequence from the working submission-unit table, falls back to the history table, and maps the
 * code through the numeric table, throwing when no code is found or the code has no lifecycle.
 */
using lanvaRen.Common.Constants.CV;
using lanvaRen.Common.Extensions;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.DB.Commons;
using lanvaRen.DB.DAO;
using System;
using System.Collections.Generic;
using System.Linq;


namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// キーワードタイプ。
    /// </summary>
    public class KeywordType
    {
        /// <summary>
        /// 賦形剤
        /// </summary>
        public static String KEYWORDTYPE_EXCIPIENT = "excipient";

        /// <summary>
        /// 議題
        /// </summary>
        public static String KEYWORDTYPE_GROUP_TITLE = "group-title";

        /// <summary>
        /// 成分
        /// </summary>
        public static String KEYWORDTYPE_SUBSTANCE = "substance";

        /// <summary>
        /// 製造所
        /// </summary>
        public static String KEYWORDTYPE_MANUFACTURE = "manufacturer";

        /// <summary>
        /// 製品
        /// </summary>
        public static String KEYWORDTYPE_PRODUCT = "product-name";

        /// <summary>
        /// 剤型
        /// </summary>
        public static String KEYWORDTYPE_DOSAGE_FORM = "dosage-form";

        /// <summary>
        /// 施設
        /// </summary>
        public static String KEYWORDTYPE_FACILITY = "facility";

        /// <summary>
        /// 部材類
        /// </summary>
        public static String KEYWORDTYPE_COMPONENT = "component";

        /// <summary>
        /// 疾患名
        /// </summary>
        public static String KEYWORDTYPE_INDICATION = "indication";

        /// <summary>
        /// 記述子
        /// </summary>
        public static String KEYWORDTYPE_DESCRIPTOR = "descriptor";

        /// <summary>
        /// 一次容器
        /// </summary>
        public static String KEYWORDTYPE_CONTAINER = "container";

        /// <summary>
        /// 対象
        /// </summary>
        public static String KEYWORDTYPE_SPECIES = "species";

        /// <summary>
        /// 投与経路
        /// </summary>
        public static String KEYWORDTYPE_ROUTE_OF_ADMIN = "route-of-admin";

        /// <summary>
        /// 投与期間
        /// </summary>
        public static String KEYWORDTYPE_DURATION = "duration";

        /// <summary>
        /// 試験群順序
        /// </summary>
        public static String KEYWORDTYPE_STUDY_GROUP_ORDER = "study_group_order";

        /// <summary>
        /// Keyword type name for study ID and title; it is written with an underscore and camel
        /// case, unlike the hyphenated names around it, so compare against this exact string.
        /// </summary>
        public static String KEYWORDTYPE_STUDY_ID_STUDY_TITLE = "study_idTitle";

        /// <summary>
        /// 資料区分
        /// </summary>
        public static String KEYWORDTYPE_DOCUMENT_TYPE = "document-type";

        /// <summary>
        /// 対照区分
        /// </summary>
        public static String KEYWORDTYPE_TYPE_OF_CONTROL = "type-of-control";

        /// <summary>
        /// 施設ID
        /// </summary>
        public static String KEYWORDTYPE_SITE_ID = "site-id";

        /// <summary>
        /// 試験データ分野
        /// </summary>
        public static String KEYWORDTYPE_STUDY_DATA_CATEGORY = "jp-study-data-category";

        /// <summary>
        /// 解析種類
        /// </summary>
        public static String KEYWORDTYPE_ANALYSIS_TYPE = "jp-analysis-type";

        /// <summary>
        /// tabulation(先)
        /// </summary>
        public static String KEYWORDTYPE_JP_TERMINOLOGY_SDTM = "jp-terminology(tabulation)";


        /// <summary>
        /// analysis(先)
        /// </summary>
        public static String KEYWORDTYPE_JP_TERMINOLOGY_ADAM = "jp-terminology(analysis)";
    }

    /// <summary>
    /// ライフサイクルを返すヘルパー。
    /// </summary>
    public static class LifeCycleHelper
    {
        /// <summary>
        /// SubmissionUnitコードで写像を得る。
        /// </summary>
        private static readonly Dictionary<int?, LifeCycle?> fromSubmissionUnitCode = new Dictionary<int?, LifeCycle?>
        {
            { (int)SubmissionUnitCode.CTD, LifeCycle.Application },
            { (int)SubmissionUnitCode.RESPONSE, LifeCycle.Response },
        };
        /// <summary>
        /// GetValueExt returns null both for a null code and for a code not in the table, e.g.
        /// OTHER (1), so callers must handle a null result.
        /// </summary>
        public static LifeCycle? FromSubmissionUnitCode(int? submissionUnitCode) => fromSubmissionUnitCode.GetValueExt(submissionUnitCode);

        /// <summary>
        /// JpSubmissionUnitコードで写像を得る。
        /// </summary>
        private static readonly Dictionary<string, LifeCycle?> fromJpSubmissionUnitCode = new Dictionary<string, LifeCycle?>
        {
            { JpSubmissionUnit.Codes.JpCtd, LifeCycle.Application },
            { JpSubmissionUnit.Codes.JpResponse, LifeCycle.Response },
        };
        /// <summary>
        /// String-keyed counterpart: 'jp_ctd' gives Application, 'jp_response' gives Response, and
        /// 'jp_other', null or any unknown string gives null.
        /// </summary>
        public static LifeCycle? FromJpSubmissionUnitCode(string submissionUnitCode) => fromJpSubmissionUnitCode.GetValueExt(submissionUnitCode);

        /// <summary>
        /// 申請IDに対応するライフサイクル。
        /// </summary>
        /// <param name="ectdNumber"></param>
        /// <param name="sequenceNumber"></param>
        /// <param name="dbAccess"></param>
        /// <returns></returns>
        public static LifeCycle FetchFromSubmissionUnit(string ectdNumber, int sequenceNumber, DBAccess dbAccess)
        {
            // The eCTD number and the sequence number together select the submission unit in both
            // tables queried below.
            var conditions = new DBConditionList();
            conditions.Add("ECTD_NUMBER", ectdNumber);
            conditions.Add("SEQUENCE_NUMBER", sequenceNumber);
            // The null-conditional yields null when no row matches, which sends the lookup on to
            // the history table.
            int? submissionUnitCode = (int?)new TempSubmissionUnitDAO(dbAccess).Select(conditions)?.Code;
            // A working-table code takes precedence; the history table is read only when that code
            // is missing.
            if (submissionUnitCode is null)
            {
                var historyConditions = new DBConditionList();
                historyConditions.Add("ECTD_NUMBER", ectdNumber);
                historyConditions.Add("SEQUENCE_NUMBER", sequenceNumber);
                submissionUnitCode = (int?)new HistorySubmissionUnitDAO(dbAccess).Select(historyConditions)?.Code;
            }
            // No code in either table is treated as an error, not as a default lifecycle.
            if (submissionUnitCode is null)
            {
                throw new Exception($"SubmissionUnitコードが見つかりません。");
            }

            // Example: code 2 gives Application and 3 gives Response; 1 (OTHER) gives null and
            // throws below.
            LifeCycle? result = FromSubmissionUnitCode(submissionUnitCode);
            if (result is null)
            {
                throw new Exception($"不明なSubmissionUnitコード({submissionUnitCode})です。");
            }
            return result.Value;
        }
    }
}
