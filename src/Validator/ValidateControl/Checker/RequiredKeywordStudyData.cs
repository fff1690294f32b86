/*
 * Selects CoUs in the last submission unit whose referenced document path matches any regex
 * pattern from the first parameter. Each selected CoU must then hold, for every prefix in the
 * second parameter, a keyword whose code OID starts with that prefix. The document is looked up
 * first among the last unit's documents and the merged documents. When it is absent there and
 * DoOuterAPCheck equals CheckDefine.DoOuterAp, its path is read from the database through
 * LatestDocumentDataAccess. A missing prefix is reported by the Keyword1 of the first CV entry
 * whose OID starts with it, with one message per CoU.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.Control.DataAccess;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Common.Constants;
using System.Text.RegularExpressions;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class RequiredKeywordStudyData : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG035";

        public RequiredKeywordStudyData()
        {

        }
        /// <summary>
        /// チェック処理
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool validResult = true;
            List<string> msgParameter = new List<string>();
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1)
                 || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                //パラメータが正しくないため、ValidationExceptionを返却
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // Each entry is a regular expression, not a literal path. Regex.IsMatch is unanchored,
            // so "m1" matches anywhere in the path unless the pattern adds ^ or $.
            string[] filePattern = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(',');
            string[] cvOids = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter.Split(',');

            //特定ファイルを参照するcouを抽出
            List<CoUDto> cous = new List<CoUDto>();
            //①提出単位内のファイル
            List<DocumentDto> allDocuments = new List<DocumentDto>();
            // The last unit's documents are added before the merged ones, so Find, which returns
            // the first match, prefers a document redefined in this unit.
            allDocuments.AddRange(XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList);
            //②過去適用の最新ファイル
            allDocuments.AddRange(MergedSubmissionUnit.DocumentList);
            foreach( CoUDto cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList )
            {
                DocumentDto targetDocumnet = allDocuments.Find(row => cou.ReferenceId.DataValue == row.DocumentId.DataValue);
                if (targetDocumnet != null)
                {
                    foreach (string filepath in filePattern)
                    {
                        if (!string.IsNullOrEmpty(targetDocumnet.DocumentPath.DataValue)
                            && Regex.IsMatch(targetDocumnet.DocumentPath.DataValue, filepath))
                        {
                            cous.Add(cou);
                            break;
                        }
                    }
                }
                //過去適用の最新ファイル
                else if (DoOuterAPCheck == CheckDefine.DoOuterAp)
                {
                    LatestDocumentDataAccess documentDataAccess = new LatestDocumentDataAccess(DbAccess);
                    // Queried once per CoU before the pattern loop; only the first row's
                    // REFERENCE_PATH is used.
                    var property = documentDataAccess.SelectReferencePathId(cou.ReferenceId.DataValue);
                    foreach (string filepath in filePattern)
                    {
                        if (property != null
                            && !string.IsNullOrEmpty(property.Rows[0]["REFERENCE_PATH"].ToString())
                            && Regex.IsMatch(property.Rows[0]["REFERENCE_PATH"].ToString(), filepath))
                        {
                            cous.Add(cou);
                            break;
                        }
                    }    
                }
            }

            //CoUに対して列挙値が定義されているかをチェック
            //各列挙値に対応する列挙値の定義を取得
            Dictionary<string, CVDto> cvdictionary = new Dictionary<string, CVDto>();
            foreach(string oid in cvOids)
            {
                // Without this test, a repeated OID in the parameter would make Add throw on a
                // duplicate key.
                if (!cvdictionary.ContainsKey(oid))
                {
                    // FirstOrDefault stores null when no CV OID starts with the prefix; that case
                    // is handled when the message is built.
                    cvdictionary.Add(oid, XmlCollectionDto.CVDtoList.Where(cv => cv.CVOid.StartsWith(oid)).FirstOrDefault());
                }
            }

            //取得したcousが対象の列挙値が定義されているかをチェック
            foreach (CoUDto cou in cous)
            {
                List<string> notExistKeywordList = new List<string>();
                foreach (string oid in cvOids)
                {
                    if (!cou.KeywordList.Any(row => (row.KeywordCodeOid.DataValue ?? string.Empty).StartsWith(oid)))
                    {
                        // A prefix with no CV definition is reported as an empty name, so the
                        // joined list can contain empty entries such as ",X".
                        notExistKeywordList.Add(cvdictionary[oid] == null ? string.Empty : cvdictionary[oid].Keyword1);
                    }
                }
                if (notExistKeywordList.Count() > 0)
                {
                    validResult = false;
                    msgParameter.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue, cou.CoUCode.DataValue, string.Join(",", notExistKeywordList)));
                }
            }
            return CreateErrorInfo(validResult, msgParameter);
        }
    }
}
