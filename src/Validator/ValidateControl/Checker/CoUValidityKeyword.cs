/*
 * Checks that the documents referenced by analysis-type CoUs have a description. CoUs are taken
 * from the last submission unit when any of their keywords has an OID starting with
 * JpAnalysisType.OID and a code other than JpNonCp. Each CoU's ReferenceId is looked up first
 * among deep copies of the last unit's documents and the merged unit's documents. If it is not
 * found there, the database is queried only when DoOuterAPCheck equals DoOuterAp. Every CoU whose
 * document has an empty description adds a message with its CoU id and reference id.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using lanvaRen.Common.Constants.CV;
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// [C_MSG047]本邦製造販売区分と資料の詳細情報（説明文）妥当性チェック
    /// </summary>
    public class CoUValidityKeyword : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG047";

        /// <summary>
        /// CoUValidityKeywordクラスの新しいインスタンスを初期化します。
        /// </summary>
        public CoUValidityKeyword()
        {
        }

        /// <summary>
        /// <para>検証対象に対し、チェックロジックを実行します。</para>
        /// <para>チェック結果、エラー情報等を</para>
        /// <para>ErrorInfoFormationDtoにセットし返却する</para>
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool rtn = true;
            List<string> outMessages = new List<string>();
            List<CoUDto> cous = new List<CoUDto>();

            // 対象キーワードが設定されたCoUリストを作成
            foreach (var cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(cou =>
                cou.KeywordList.Any(row => (row.KeywordCodeOid.DataValue ?? "").StartsWith(JpAnalysisType.OID) &&
                                           row.KeywordCode.DataValue != JpAnalysisType.Codes.JpNonCp)))
            {
                cous.Add(cou);
            }

            // 対象資料取得用
            if (cous.Count > 0)
            {
                List<DocumentDto> documents = new List<DocumentDto>();
                // The last unit's documents are added first, so when both lists share a
                // DocumentId, Find returns the last unit's copy.
                documents.AddRange(DataCopy.DeepCopy(XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList));
                documents.AddRange(DataCopy.DeepCopy(MergedSubmissionUnit.DocumentList));

                // 説明文が設定されているか確認
                foreach (var cou in cous)
                {
                    bool descriptionExist = true;

                    // Find returns null when no document has this id, which sends control to the
                    // database branch below.
                    var document = documents.Find(row => cou.ReferenceId.DataValue == row.DocumentId.DataValue);
                    if (document != null)
                    {
                        if (string.IsNullOrEmpty(document.DocumentDescription.DataValue))
                        {
                            descriptionExist = false;
                        }
                    }
                    else if (DoOuterAPCheck == CheckDefine.DoOuterAp)
                    {
                        LatestDocumentDataAccess dataAccess = new LatestDocumentDataAccess(DbAccess);
                        // 過去情報に移行しているドキュメントも検索
                        DataTable dt = dataAccess.SelectDescription(cou.ReferenceId.DataValue);

                        // A null or empty result leaves descriptionExist true, and only the first
                        // row is examined; a DBNull DESCRIPTION turns into an empty string through
                        // ToString and counts as missing.
                        if (dt?.Rows.Count > 0)
                        {
                            if (string.IsNullOrEmpty(dt.Rows[0]["DESCRIPTION"].ToString()))
                            {
                                descriptionExist = false;
                            }
                        }
                    }

                    if (!descriptionExist)
                    {
                        rtn = false;
                        outMessages.Add(
                            string.Format(Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue,
                                          cou.ReferenceId.DataValue));
                    }
                }
            }

            return CreateErrorInfo(rtn, outMessages);
        }
    }
}
