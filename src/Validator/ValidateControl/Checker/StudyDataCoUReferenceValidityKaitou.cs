/*
 * Checks whether study CoUs in the latest submission point to a document whose path, from the
 * exclusion string onward, matches a document referenced by a CoU in the merged submission.
 * Parameters are read by position: index 0 holds the exclusion string, and indexes 1 and 2 feed
 * the status match applied to both latest and merged CoUs. For each latest CoU, GetDocument finds
 * its document by reference ID, and that document is compared with the document of every merged
 * CoU. Each matching pair adds a formatted message, and the result fails.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Control;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.ValidateControl.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 解答のCoUに紐付く最終文書の保管場所が修正されていない。
    /// </summary>
    public class StudyDataCoUReferenceValidityKaitou : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG100";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public StudyDataCoUReferenceValidityKaitou()
        {
        }

        /// <summary>
        /// チェック処理を行います。
        /// </summary>
        /// <returns>エラー情報。</returns>
        public override ErrorInfoDto Validate()
        {
            // Stays true unless at least one path collision is found, and is passed with the
            // collected messages to CreateErrorInfo.
            bool retVal = true;
            List<string> messageList = new List<string>();

            // パラメータによる実行可否を判定
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // Reached when the list is null (the null-conditional comparison then yields
                // false), has fewer than three entries, or holds any null or empty parameter. All
                // three positions are indexed below.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            // 最新サブミッションから解析情報CoU一覧を取得、ステータスが指定のステータスに一致し、関連CoUがないもの
            var studyCoUListInLactSubmission = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().GetStudyCoU().Where(
                                                row => row.CoUStatus.DataValue.GetPerfectOrPartialMatch(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter) &&
                                                row.RelatedCoUList.Count < 1);

            // パスの除外対象文字列を取得
            string excludeString = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;

            // The query is lazy, so the status filter runs during this loop, and only CoUs with no
            // related CoUs are visited.
            foreach (CoUDto cou in studyCoUListInLactSubmission)
            {
                // CoUに紐づく文書を取得
                DocumentDto document = GetDocument(cou, XmlCollectionDto.SubmissionUnitXmlDtoList.Last());

                // Every CoU of the merged submission is compared, not only those related to cou.
                // The status of each one is checked inside the loop.
                var relatedCoUListInMergedSusbUnit = MergedSubmissionUnit.CoUList;

                foreach (CoUDto oldCou in relatedCoUListInMergedSusbUnit)
                {
                    // 結合サブミッションからCoUに紐づく文書を取得
                    DocumentDto document2 = GetDocument(oldCou, MergedSubmissionUnit);

                    // CoUに紐づく文書が取得でき、解析CoUのステータスが指定のステータスと同じ場合
                    if (document != null && document2 != null &&
                        oldCou.CoUStatus.DataValue.GetPerfectOrPartialMatch(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter))
                    {
                        // Both paths must contain the exclusion string, and a null path is treated
                        // as empty, so it never passes. The compared tails start at the exclusion
                        // string and include it: with exclusion "/final", the paths
                        // "a/final/x.pdf" and "b/final/x.pdf" both yield "/final/x.pdf" and match.
                        if ((document.DocumentPath.DataValue ?? "").Contains(excludeString) &&
                            (document2.DocumentPath.DataValue ?? "").Contains(excludeString))
                        {
                            // 除外対象文字以降の文字が一致している（違反（エラー））
                            if ((document.DocumentPath.DataValue ?? "").Substring((document.DocumentPath.DataValue ?? "").IndexOf(excludeString)) ==
                                (document2.DocumentPath.DataValue ?? "").Substring((document2.DocumentPath.DataValue ?? "").IndexOf(excludeString)))
                            {
                                retVal = false;
                                // The sequence number comes from the first submission in the
                                // collection whose CoU list contains the merged CoU's ID.
                                string pastSeqNumber = XmlCollectionDto.SubmissionUnitXmlDtoList.Find(row =>
                                        row.CoUList.Any(subCou => subCou.CoUId.DataValue == oldCou.CoUId.DataValue)).SubmissionDto.SequenceNumber.DataValue;
                                // The message carries the latest CoU ID, the path tail from the
                                // exclusion string on, and that sequence number. One message is
                                // added per matching pair, so a CoU can be reported more than
                                // once.
                                messageList.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, (document.DocumentPath.DataValue ?? "").Substring((document.DocumentPath.DataValue ?? "").IndexOf(excludeString)), pastSeqNumber));
                            }
                        }
                    }
                }
            }
            return CreateErrorInfo(retVal, messageList);
        }

        /// <summary>
        /// CoUに紐づく文書取得処理を行います。
        /// </summary>
        /// <param name="targetCou">取得対象CoU。</param>
        /// <param name="submissionUnit">解析対象サブミッションユニット。</param>
        /// <returns>targetCouに紐づく文書情報。</returns>
        private DocumentDto GetDocument(CoUDto targetCou, SubmissionUnitXmlDto submissionUnit)
        {
            DocumentDto retVal = null;

            // Linear scan in which the first document whose ID equals the CoU's reference ID wins.
            // When none matches, null is returned, and the caller then skips the pair.
            foreach (DocumentDto row in submissionUnit.DocumentList)
            {
                if (row.DocumentId.DataValue == targetCou.ReferenceId.DataValue)
                {
                    retVal = row;
                    break;
                }
            }
            return retVal;
        }
    }
}
