/*
 * Flags study CoUs in the latest submission whose document path, after the exclusion string,
 * equals the path of a different CoU's document in a comparison unit. The comparison unit is a
 * deep copy of the latest submission when SubmissionSerialNum is 1; otherwise it is the MergeEach
 * result of copies of the merged and latest submissions. GetDocument resolves documents in that
 * unit, falling back to the database when run as an outer application, and otherwise returns an
 * empty DocumentDto rather than null. Tails are compared by CompareStringAfterExclusion, and
 * repeated messages are removed before the error info is built.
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
    /// 試験CoUに紐付く保管場所が過去に使用されている。
    /// </summary>
    public class StudyDataCoUReferenceValidityShinsei : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG101";

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public StudyDataCoUReferenceValidityShinsei()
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
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2) ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // Thrown when the list is null, has fewer than three entries, or holds an empty
                // parameter. Index 0 is the exclusion string, and indexes 1 and 2 drive status
                // matching.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            
            // 最新サブミッションから解析情報CoU一覧を取得、ステータスが指定のステータスに一致、関連CoUなし、更新モードが未設定
            var studyCoUListInLactSubmission = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().GetStudyCoU().Where(
                                                row => row.CoUStatus.DataValue.GetPerfectOrPartialMatch(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter) &&
                                                row.RelatedCoUList.Count < 1 &&
                                                string.IsNullOrEmpty(row.UpdateMode.DataValue));

            // パスの除外対象文字列を取得
            string excludeString = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;

            // 初回サブミッションのみ
            SubmissionUnitXmlDto comparisonSubmissionUnitXmlDto;
            // On the first submission there is no merged history to combine, so the latest unit is
            // compared only against its own CoUs.
            if (SubmissionSerialNum == 1)
            {
                comparisonSubmissionUnitXmlDto = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DeepCopy();
            }
            else
            {   // 結合サブミッションと最新サブミッションをマージする
                var subUnitListForMergeEach = new List<SubmissionUnitXmlDto>() { MergedSubmissionUnit.DeepCopy(), XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DeepCopy() };
                // MergeEach receives the two copies, a new empty SubmissionUnitXmlDto and the
                // arguments 0 and 2. Its result supplies both the CoUs and the documents compared
                // below.
                comparisonSubmissionUnitXmlDto = subUnitListForMergeEach.MergeEach(new SubmissionUnitXmlDto(null, 0), 0, 2);
            }

            // Candidates come from the latest submission: the parameter status must match, there
            // must be no related CoUs, and the update mode must be empty. The lazy query is
            // evaluated here.
            foreach (CoUDto cou in studyCoUListInLactSubmission)
            {   // 今回サブミッションのCoU
                // The document is resolved in the comparison unit rather than the latest
                // submission alone. If it is absent there, a database path or an empty DocumentDto
                // comes back.
                DocumentDto document = GetDocument(cou, comparisonSubmissionUnitXmlDto);

                // The filter yields nothing when cou's document has an empty ID or path. It also
                // excludes cou itself by CoU ID and keeps only CoUs whose status passes the same
                // parameter match.
                foreach (CoUDto comCou in comparisonSubmissionUnitXmlDto.CoUList.Where( // 比較対象のCoU
                    row => !string.IsNullOrEmpty(document.DocumentId.DataValue) &&
                            !string.IsNullOrEmpty(document.DocumentPath.DataValue) &&
                            cou.CoUId.DataValue != row.CoUId.DataValue &&
                            row.CoUStatus.DataValue.GetPerfectOrPartialMatch(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter, CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter)
                    )
                   )
                {
                    DocumentDto comDocument = GetDocument(comCou, comparisonSubmissionUnitXmlDto);

                    // A comparison document with an empty path is skipped. With exclusion
                    // "/final", the paths "a/final/x.pdf" and "b/final/x.pdf" both reduce to
                    // "/x.pdf" and collide.
                    if (!string.IsNullOrEmpty(comDocument.DocumentPath.DataValue) &&
                        CompareStringAfterExclusion(document.DocumentPath.DataValue, comDocument.DocumentPath.DataValue, excludeString))
                    {
                        // 除外パス以降の文字列が一致している（違反（エラー））
                        retVal = false;
                        // The sequence number comes from the first submission in the collection
                        // that contains the other CoU's ID.
                        string pastSeqNumber = XmlCollectionDto.SubmissionUnitXmlDtoList.Find(
                                    row => row.CoUList.Any(subCou => subCou.CoUId.DataValue == comCou.CoUId.DataValue)).SubmissionDto.SequenceNumber.DataValue;
                        // The reported path is the tail after the exclusion string, or the full
                        // path when the string is absent, which is the same text that was
                        // compared.
                        string targetPath = document.DocumentPath.DataValue.IndexOf(excludeString) != -1 ? document.DocumentPath.DataValue.Substring(document.DocumentPath.DataValue.IndexOf(excludeString) + excludeString.Length) : document.DocumentPath.DataValue;
                        messageList.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, targetPath, pastSeqNumber));
                    }
                }
            }
            // Distinct drops identical messages, for example when two other CoUs from the same
            // submission both collide with one candidate.
            return CreateErrorInfo(retVal, messageList.Distinct().ToList<string>());
        }

        /// <summary>
        /// CoUに紐づく文書取得処理を行います。
        /// </summary>
        /// <param name="targetCou">取得対象CoU。</param>
        /// <param name="submissionUnit">解析対象サブミッションユニット。</param>
        /// <returns>targetCouに紐づく文書情報。</returns>
        private DocumentDto GetDocument(CoUDto targetCou, SubmissionUnitXmlDto submissionUnit)
        {
            // A document in the unit whose ID equals the CoU's reference ID is returned directly.
            foreach (DocumentDto row in submissionUnit.DocumentList)
            {
                if (row.DocumentId.DataValue == targetCou.ReferenceId.DataValue)
                {
                    return row;
                }
            }
            // Only for an outer-application run, the first database row's REFERENCE_PATH is
            // wrapped in a new DocumentDto that carries the CoU's reference ID.
            if (DoOuterAPCheck == CheckDefine.DoOuterAp)
            {   // 外部AP起動時はDBから最新の参照先パスを取得する
                var sqlAccess = new LatestDocumentDataAccess(DbAccess);
                var dt = sqlAccess.SelectReferencePathId(targetCou.ReferenceId.DataValue);
                if (dt?.Rows.Count > 0)
                {
                    return new DocumentDto(null, 0)
                    {
                        DocumentId = new lanvaRen.Validator.XmlControl.XmlData.DataTemplate.StringDataTemplate { DataValue = targetCou.ReferenceId.DataValue },
                        DocumentPath = new lanvaRen.Validator.XmlControl.XmlData.DataTemplate.StringDataTemplate { DataValue = dt.Rows[0]["REFERENCE_PATH"].ToString() }
                    };
                }
            }
            // Returned instead of null when nothing is found, so Validate relies on its ID and
            // path checks to skip this result.
            return new DocumentDto(null, 0);
        }

        /// <summary>
        /// 除外する文字列までを除外して文字列を比較します
        /// </summary>
        /// <param name="str1">比較対象文字列１</param>
        /// <param name="str2">比較対象文字列２</param>
        /// <param name="exclusion">除外する文字列</param>
        /// <returns>除外した文字列が等しければ真、それ以外は偽</returns>
        private bool CompareStringAfterExclusion(string str1, string str2, string exclusion)
        {
            // Each string is cut on its own, and a string lacking the exclusion is compared whole.
            // With exclusion "/final", the paths "x.pdf" and "a/final/x.pdf" give "x.pdf" versus
            // "/x.pdf", which differ.
            if (str1.IndexOf(exclusion) != -1)
            {
                str1 = str1.Substring(str1.IndexOf(exclusion) + exclusion.Length);
            }
            if (str2.IndexOf(exclusion) != -1)
            {
                str2 = str2.Substring(str2.IndexOf(exclusion) + exclusion.Length);
            }
            return str1 == str2;
        }
    }
}
