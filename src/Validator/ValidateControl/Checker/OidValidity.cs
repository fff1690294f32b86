/*
 * Checks the code-system OIDs of one kind of element in the newest submission unit against two
 * lists: the comma-separated OID prefixes in the first rule parameter, and the OIDs of the parsed
 * CV entries. The last parameter picks which element kind is read, and an unknown value raises a
 * parameter error. Each non-null OID found is passed to checkOid, which returns a message id or an
 * empty string; a non-empty id becomes one message carrying a fixed element label, a fixed
 * attribute label and the OID. The check succeeds only when no OID produced a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 文書存在情報チェック
    /// </summary>
    public class OidValidity : AbstractCheckRuleBase
    {
        #region Class parameters

        /// <summary>
        /// Returned by checkOid when the OID starts with none of the configured prefixes.
        /// </summary>
        private static readonly string msgId1 = "C_MSG041";
        /// <summary>
        /// Returned by checkOid when the OID passes the prefix test but no CV entry has that exact
        /// OID.
        /// </summary>
        private static readonly string msgId2 = "C_MSG042";

        /// <summary>
        /// Splits the first parameter into its list of OID prefixes.
        /// </summary>
        private static readonly char separator = CheckDefine.SeparaterComma;

        #endregion

        #region Chech type

        /// <summary>
        /// 属性のtypeの定義
        /// </summary>
        private class CheckType
        {
            /// <summary>
            /// lastSubmissionUnit/receiver/device/id
            /// </summary>
            public const string ReceiverIdDto = "1";

            /// <summary>
            /// lastSubmissionUnit/code
            /// </summary>
            public const string SubmissionUnitXmlDto = "2";

            /// <summary>
            /// lastSubmissionUnit/contextOfUse/code,lastSubmissionUnit/submission/header/contextOfUse/code
            /// </summary>
            public const string CoUDto = "3";

            /// <summary>
            /// lastSubmissionUnit/submission/code
            /// </summary>
            public const string SubmissionDto = "4";

            /// <summary>
            /// lastSubmissionUnit/submission/header/subject/review/ingredient/ingredientSubstance/code
            /// </summary>
            public const string IngredientDto = "5";

            /// <summary>
            /// lastSubmissionUnit/submission/header/subject/review/productCategory/code
            /// </summary>
            public const string ProductCategoryDto = "6";
            
            /// <summary>
            /// lastSubmissionUnit/submission/application/code
            /// </summary>
            public const string ApplicationDto = "7";

            /// <summary>
            /// lastSubmissionUnit/submission/application/applicationReference/applicationReference.id
            /// </summary>
            public const string ApplicationReferenceReasonDto = "8";

            /// <summary>
            /// lastSubmissionUnit/submission/header/keywordDefinition/code
            /// </summary>
            public const string KeywordDefinitionDto = "9";

            /// <summary>
            /// componentOf2/controlInformation/subject/categoryEvent/code,controlInformation/subject/categoryEvent/code
            /// </summary>
            public const string CategoryEventCodeOid = "10";

            /// <summary>
            /// componentOf2/controlInformation/subject/categoryEvent2/code,controlInformation/subject/categoryEvent2/code
            /// </summary>
            public const string CategoryEvent2CodeOid = "11";
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public OidValidity()
        { }

        #endregion

        /// <summary>
        /// チェック実施
        /// </summary>
        /// <returns>ErrorInfoDto　チェック結果情報</returns>
        public override ErrorInfoDto Validate()
        {
            // Stays true unless some checked OID yields a message id; every case below only ever
            // clears it.
            bool IsSuccess = true;
            List<string> errorMsgs = new List<string>();
            // Holds the latest checkOid result and is reused for each OID; it is read right after
            // each call.
            string errorMsgId = string.Empty;

            //CheckRuleをテーブルに持つので、取得時に持ってきて動的パラメータを設定できるように変更
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // At least two non-empty parameters are needed: the prefix list first and the
                // check type last. With more than two, the middle ones are not read but must still
                // be non-empty.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //パラメータリスト
            string[] parames = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(separator);

            //属性チェックタイプ
            string ChkAttributeType = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            //最新Submission取得
            SubmissionUnitXmlDto submissionUnit = XmlCollectionDto.SubmissionUnitXmlDtoList.Last();

            // Exactly one element kind is checked per rule, chosen by the string values of
            // CheckType; for instance a last parameter of "3" checks contextOfUse codes, while
            // "12" falls to the default error.
            switch (ChkAttributeType)
            {
                // Every receiver device id with a value is checked, and the message names
                // receiver.device.id and item@root.
                case CheckType.ReceiverIdDto:
                    {
                        // Each case resets to true, which matches the initial value because only
                        // one case runs.
                        IsSuccess = true;

                        //receiever-> device -> id
                        foreach (var row in submissionUnit.ReceiverDto.ReceiverIdDtoList.Where(row => row.ReceiverId.DataValue != null))
                        {
                            // The returned id is both the error flag and the resource key: empty
                            // means the OID passed.
                            errorMsgId = checkOid(parames, row.ReceiverId.DataValue);
                            if (!string.IsNullOrEmpty(errorMsgId))
                            {
                                IsSuccess = false;
                                // The resource text is fetched by id and given three arguments: a
                                // fixed element label, a fixed attribute label and the OID itself;
                                // the labels are literal strings, independent of any XPath.
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"receiver.device.id",@"item@root", row.ReceiverId.DataValue));
                            }
                        }
                        break;
                    }
                // A single OID, the submission unit's own code system, skipped when null.
                case CheckType.SubmissionUnitXmlDto:
                    {
                        IsSuccess = true;

                        //CodeOID
                        if (submissionUnit.SubmissionUnitCodeOid.DataValue != null)
                        {
                            errorMsgId = checkOid(parames, submissionUnit.SubmissionUnitCodeOid.DataValue);
                            if (!string.IsNullOrEmpty(errorMsgId))
                            {
                                IsSuccess = false;
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"submissionUnit", @"code@codeSystem", submissionUnit.SubmissionUnitCodeOid.DataValue));
                            }
                        }
                        break;
                    }
                // Only CoUs whose status equals CheckDefine.CouStatusActive exactly, with no
                // update mode and a non-null code OID, are checked, so changed or inactive CoUs
                // never produce messages.
                case CheckType.CoUDto:
                    {
                        IsSuccess = true;

                        foreach (var row in submissionUnit.CoUList
                                .Where(row => row.CoUStatus.DataValue == CheckDefine.CouStatusActive && string.IsNullOrEmpty(row.UpdateMode.DataValue) && row.CoUCodeOid.DataValue != null))
                        {
                            errorMsgId = checkOid(parames, row.CoUCodeOid.DataValue);
                            if (!string.IsNullOrEmpty(errorMsgId))
                            {
                                IsSuccess = false;
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"contextOfUse", @"code@codeSystem", row.CoUCodeOid.DataValue));
                            }
                        }

                        break;
                    }
                // Checks the submission's code OID, skipped when null.
                case CheckType.SubmissionDto:
                    {
                        IsSuccess = true;

                        //SubmissionCodeOid
                        if (submissionUnit.SubmissionDto.SubmissionCodeOid.DataValue != null)
                        {
                            errorMsgId = checkOid(parames, submissionUnit.SubmissionDto.SubmissionCodeOid.DataValue);
                            if (!string.IsNullOrEmpty(errorMsgId))
                            {
                                IsSuccess = false;
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"submission", @"code@codeSystem", submissionUnit.SubmissionDto.SubmissionCodeOid.DataValue));
                            }
                        }
                        break;
                    }
                // Walks every review of the submission and every ingredient in it; the message
                // reports ingredient.ingredientSubstance.name with attribute part@codeSystem.
                case CheckType.IngredientDto:
                    {
                        IsSuccess = true;

                        // A submission with no reviews yields no checks and so passes.
                        foreach (ReviewDto reviewDto in submissionUnit.SubmissionDto.ReviewList)
                        {
                            //CodeSystemOid
                            foreach (var row in reviewDto.IngredientList.Where(row => row.CodeSystemOid.DataValue != null))
                            {
                                errorMsgId = checkOid(parames, row.CodeSystemOid.DataValue);
                                if (!string.IsNullOrEmpty(errorMsgId))
                                {
                                    IsSuccess = false;
                                    errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"ingredient.ingredientSubstance.name", @"part@codeSystem", row.CodeSystemOid.DataValue));
                                }
                            }
                        }
                        break;
                    }
                // Same walk as the ingredient case, over each review's product categories.
                case CheckType.ProductCategoryDto:
                    {
                        IsSuccess = true;

                        foreach (ReviewDto reviewDto in submissionUnit.SubmissionDto.ReviewList)
                        {
                            //CodeSystemOid
                            foreach (var row in reviewDto.ProductCategoryList.Where(row => row.CodeSystemOid.DataValue != null))
                            {
                                errorMsgId = checkOid(parames, row.CodeSystemOid.DataValue);
                                if (!string.IsNullOrEmpty(errorMsgId))
                                {
                                    IsSuccess = false;
                                    errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"productCategory", @"code@codeSystem", row.CodeSystemOid.DataValue));
                                }
                            }
                        }
                        break;
                    }
                // Checks the application's code OID once, skipped when null.
                case CheckType.ApplicationDto:
                    {
                        IsSuccess = true;

                        //CodeOID
                        if (submissionUnit.SubmissionDto.ApplicationDto.ApplicationCodeOid.DataValue != null)
                        {
                            errorMsgId = checkOid(parames, submissionUnit.SubmissionDto.ApplicationDto.ApplicationCodeOid.DataValue);
                            if (!string.IsNullOrEmpty(errorMsgId))
                            {
                                IsSuccess = false;
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"application", @"code@codeSystem", submissionUnit.SubmissionDto.ApplicationDto.ApplicationCodeOid.DataValue));
                            }
                        }

                        break;
                    }
                // Visits every reason of every application reference; each reason with a code OID
                // is checked and reported under applicationReference.reasoncode.
                case CheckType.ApplicationReferenceReasonDto:
                    {
                        IsSuccess = true;

                        foreach (ApplicationReferenceDto appRefDto in submissionUnit.SubmissionDto.ApplicationDto.ApplicationReferenceList)
                        {
                            //ReasonCodeOid
                            foreach (var row in appRefDto.ApplicationReferenceReasonList.Where(row => row.ReasonCodeOid.DataValue != null))
                            {
                                errorMsgId = checkOid(parames, row.ReasonCodeOid.DataValue);
                                if (!string.IsNullOrEmpty(errorMsgId))
                                {
                                    IsSuccess = false;
                                    errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"applicationReference.reasoncode", @"item@codeSystem", row.ReasonCodeOid.DataValue));
                                }
                            }
                        }
                        break;
                    }
                // Keyword definitions are checked only when their display-name update mode is
                // empty and their type OID is present; the display-name update mode, not a general
                // update mode, decides which definitions count.
                case CheckType.KeywordDefinitionDto:
                    {
                        IsSuccess = true;

                        foreach (var row in submissionUnit.SubmissionDto.ApplicationDto.KeywordDefinitionList
                                .Where(row => string.IsNullOrEmpty(row.DisplayNameUpdateMode.DataValue) && row.KeywordDefinitionTypeOid.DataValue != null))
                        {
                            //KeywordDefinitionTypeOid
                            errorMsgId = checkOid(parames, row.KeywordDefinitionTypeOid.DataValue);
                            if (!string.IsNullOrEmpty(errorMsgId))
                            {
                                IsSuccess = false;
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"keywordDefinition", @"code@codeSystem", row.KeywordDefinitionTypeOid.DataValue));
                            }
                        }

                        break;
                    }
                // The category event code OID is read from the submission unit itself and reported
                // as componentOf2.categoryEvent.
                case CheckType.CategoryEventCodeOid:
                    {
                        IsSuccess = true;

                        //CodeOID
                        if (submissionUnit.CategoryEventCodeOid.DataValue != null)
                        {
                            errorMsgId = checkOid(parames, submissionUnit.CategoryEventCodeOid.DataValue);
                            if (!string.IsNullOrEmpty(errorMsgId))
                            {
                                IsSuccess = false;
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"componentOf2.categoryEvent",@"code@codeSystem",submissionUnit.CategoryEventCodeOid.DataValue));
                            }
                        }
                        break;
                    }
                // Like the previous case, for the second category event, reported as
                // component.categoryEvent.
                case CheckType.CategoryEvent2CodeOid:
                    {
                        IsSuccess = true;

                        //CodeOID
                        if (submissionUnit.CategoryEvent2CodeOid.DataValue != null)
                        {
                            errorMsgId = checkOid(parames, submissionUnit.CategoryEvent2CodeOid.DataValue);
                            if (!string.IsNullOrEmpty(errorMsgId))
                            {
                                IsSuccess = false;
                                errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(errorMsgId), @"component.categoryEvent", @"code@codeSystem", submissionUnit.CategoryEvent2CodeOid.DataValue));
                            }
                        }
                        break;
                    }
                // Any value outside "1" to "11" ends the check with a parameter error instead of a
                // result.
                default :
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // With no matching elements, every case leaves the list empty and the check passes.
            return CreateErrorInfo(IsSuccess, errorMsgs);
        }

        /// <summary>
        /// codeSystemとOidの対応チェック
        /// </summary>
        /// <param name="codeOids">codeOid配列</param>
        /// <param name="targetOid">チェック対象Oid</param>
        /// <returns></returns>
        private string checkOid(string[] codeOids, string targetOid)
        {
            // Callers above already skip null OIDs; here a null OID is treated as valid.
            if (targetOid == null)
            {
                return string.Empty;
            }

            //swicth caseだと、毎回文字列比較を行ってしまう可能性があるため、
            //codeOidから不要な文言を消した文字列を持って、
            // targetOid.StartsWith()で比較する
            bool IsStartsWithOid = false;
            foreach (var chkOid in codeOids)
            {             
                // StartsWith with a string argument compares using the current culture.
                if (targetOid.StartsWith(chkOid))
                {
                    IsStartsWithOid = true;
                    // Later prefixes are not examined once one matches, so their order does not
                    // affect the result.
                    break;
                }                       
            }

            // The prefix test comes first, so an OID failing both tests is reported only with
            // C_MSG041.
            if (!IsStartsWithOid)
            {
                // ① XMLの codeSystem に設定されている OID の情報が 「oid_code_sqlite.sqlite」への設定が漏れていた場合
                return msgId1;
            }

            if (!XmlCollectionDto.CVDtoList.Any(cv => cv.CVOid == targetOid))
            {
                // ② XMLの OID の情報と CVの OID の情報が不一致の場合
                return msgId2;
            }
            // Empty means valid; callers turn any other value into a resource message.
            return string.Empty;
        }
    }
}
