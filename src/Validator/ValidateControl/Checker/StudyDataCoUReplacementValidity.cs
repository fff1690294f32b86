/*
 * Checks that an active study CoU in the latest submission that replaces earlier CoUs keeps the
 * storage location of the CoU it replaces. Each related CoU ID is matched against the merged
 * submission's CoUs. Both document paths are then resolved by reference ID from the latest
 * submission, then the merged submission, then, for an outer-application run, the database. The
 * paths are compared from the exclusion string onward, and a difference records a message with
 * both CoU IDs and both full paths.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.ValidateControl.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 置換えのCoUに紐付く最終文書の保管場所が修正されていない。
    /// </summary>
    public class StudyDataCoUReplacementValidity : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG022";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public StudyDataCoUReplacementValidity()
        {
        }

        /// <summary>
        /// チェック処理を行います。
        /// </summary>
        /// <returns>エラー情報。</returns>
        public override ErrorInfoDto Validate()
        {
            bool retVal = true;
            List<string> messageList = new List<string>();

            // パラメータによる実行可否を判定
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // Only index 0, the exclusion string, is used, so one non-empty parameter
                // suffices. A null list or any empty parameter also lands here.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // パスの除外対象文字列を取得
            string excludeString = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;

            // 最新サブミッションから関連CoUを持つアクティブなCoUを取得
            var relatedCoUList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().GetStudyCoU().Where(cou => cou.CoUStatus.DataValue == CheckDefine.CouStatusActive && cou.RelatedCoUList.Count > 0).ToList();

            // Returns a passing result early when no active CoU in the latest submission has
            // related CoUs.
            if (relatedCoUList.Count == 0)
            {   // 対象が無ければチェック不要
                return CreateErrorInfo(retVal, messageList);
            }

            foreach (CoUDto cou in relatedCoUList)
            {   // チェック対象アクティブCoU
                foreach (RelatedCoUDto relatedCou in cou.RelatedCoUList)
                {   // 参照関係が存在
                    // Only merged CoUs whose ID equals the related CoU ID are checked. A related
                    // ID absent from the merged submission produces no comparison and no message.
                    foreach (CoUDto replacedCou in MergedSubmissionUnit.CoUList.Where(row => row.CoUId.DataValue == relatedCou.RelatedCoUId.DataValue))
                    {   // 参照元CoUが結合サブミッション存在
                        // The null-conditional yields null when no latest-submission document
                        // matches the replacing CoU, and that null triggers the merged-submission
                        // fallback.
                        string latestPath = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Find(row => row.DocumentId.DataValue == cou.ReferenceId.DataValue)?.DocumentPath.DataValue;

                        if(string.IsNullOrEmpty(latestPath))
                        {
                            latestPath = MergedSubmissionUnit.DocumentList.Find(row => row.DocumentId.DataValue == cou.ReferenceId.DataValue)?.DocumentPath.DataValue;
                        }

                        // The database is consulted only when both submissions lack a path and the
                        // run is an outer application. The first row's REFERENCE_PATH is taken.
                        if (string.IsNullOrEmpty(latestPath) && DoOuterAPCheck == CheckDefine.DoOuterAp)
                        {   // 最新パスが取得できず、外部AP起動時の場合
                            LatestDocumentDataAccess sqlAccess = new LatestDocumentDataAccess(DbAccess);
                            var dt = sqlAccess.SelectReferencePathId(cou.ReferenceId.DataValue);

                            if (dt?.Rows.Count > 0)
                            {   // 解析結果に入っていない最新版DBから取得
                                latestPath = dt.Rows[0]["REFERENCE_PATH"].ToString();
                            }
                        }
                        // The replaced CoU's path follows the same order: latest submission, then
                        // merged submission, then database.
                        string replacedPath = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Find(row => row.DocumentId.DataValue == replacedCou.ReferenceId.DataValue)?.DocumentPath.DataValue;
                        if (string.IsNullOrEmpty(replacedPath))
                        {
                            replacedPath = MergedSubmissionUnit.DocumentList.Find(row => row.DocumentId.DataValue == replacedCou.ReferenceId.DataValue)?.DocumentPath.DataValue;
                        }
                        if (string.IsNullOrEmpty(replacedPath) && DoOuterAPCheck == CheckDefine.DoOuterAp)
                        {   // 置換え元パスが取得できず、外部AP起動時の場合
                            LatestDocumentDataAccess sqlAccess = new LatestDocumentDataAccess(DbAccess);
                            var dt = sqlAccess.SelectReferencePathId(replacedCou.ReferenceId.DataValue);

                            if (dt?.Rows.Count > 0)
                            {   // 解析結果に入っていない最新版DBから取得
                                replacedPath = dt.Rows[0]["REFERENCE_PATH"].ToString();
                            }
                        }

                        // Nothing is reported when either path is still empty. The tails start at
                        // the exclusion string and include it; a missing string gives IndexOf -1,
                        // which Math.Max turns into 0, so the whole path is used. With "/final",
                        // the paths "a/final/x.pdf" and "b/final/y.pdf" compare "/final/x.pdf"
                        // against "/final/y.pdf" and differ.
                        if (!string.IsNullOrEmpty(latestPath) && !string.IsNullOrEmpty(replacedPath) &&
                            latestPath.Substring(Math.Max(0, latestPath.IndexOf(excludeString))) != replacedPath.Substring(Math.Max(0, replacedPath.IndexOf(excludeString))))
                        {   // 保管場所に変更あり
                            retVal = false;
                            messageList.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, relatedCou.RelatedCoUId.DataValue, latestPath, replacedPath));
                            // This break leaves only the loop over matching merged CoUs, so the
                            // next related CoU of the same active CoU is still checked.
                            break;
                        }
                    }
                }
            }
            return CreateErrorInfo(retVal, messageList);
        }
    }
}
