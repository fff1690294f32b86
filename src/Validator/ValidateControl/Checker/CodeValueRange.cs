/*
 * Checks that each code attribute named in the rule's comma-separated XPath list holds a value
 * registered for its code system. The value counts as registered if it is in the code-value table
 * read from the database, or, for paths containing "keyword/", if it is in a keyword definition of
 * any loaded submission unit. Validate reads the @code node and the sibling @codeSystem node found
 * by text replacement, and adds one formatted message per pair that is not found. SelectCVDto
 * rebuilds the code-value list from the database rows on each call.
 */
using lanvaRen.Validator.Control.DataAccess;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.Properties;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class CodeValueRange : AbstractCheckRuleBase
    {
        /// <summary>
        /// Resource key of the message, formatted with the code value, the code system OID and the
        /// XPath.
        /// </summary>
        private static readonly string msgId = "C_MSG028";
        private static readonly char separator = ',';

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CodeValueRange()
        {
        }

        /// <summary>
        /// コードの値域チェックルールを実行する
        /// </summary>
        /// <returns>エラー情報格納クラス</returns>
        public override ErrorInfoDto Validate()
        {
            bool result = true;
            var msgParameters = new List<string>();

            // With no target paths there is nothing to check, so the rule passes with an empty
            // message list.
            if (string.IsNullOrEmpty(CheckRuleInfoDto.TargetXPath))
            {
                return CreateErrorInfo(result, msgParameters);
            }

            string[] paths = CheckRuleInfoDto.TargetXPath.Split(separator);
            var ns = new NamespaseManager().GetNamespaceManager(XmlDocument);

            foreach (string path in paths)
            {
                var targetNode = XmlDocument.SelectSingleNode(path, ns);
                // Replace changes every "@code" in the path, e.g. "ns:code/@code" becomes
                // "ns:code/@codeSystem"; a path without "@code" stays the same, so both lookups
                // return the same node.
                string codeSystemPath = path.Replace("@code", "@codeSystem");
                var codeSystemNode = XmlDocument.SelectSingleNode(codeSystemPath, ns);
                // A path whose code or codeSystem node is missing is skipped without a message.
                if (targetNode != null && codeSystemNode != null)
                {
                    var isExist = false;
                    // SelectCVDto runs here for each path that reaches this point, so the database
                    // table is read again for every such path.
                    if (SelectCVDto().Any(row => row.CVOid == codeSystemNode.Value && row.CVCodeValue == targetNode.Value))
                    {
                        isExist = true;
                    }
                    else if (path.Contains("keyword/") && XmlCollectionDto.SubmissionUnitXmlDtoList.Any(unit => unit.SubmissionDto.ApplicationDto.KeywordDefinitionList.Any(keydef => keydef.KeywordDefinitionCodeOid.DataValue == codeSystemNode.Value && keydef.KeywordDefinitionCode.DataValue == targetNode.Value)))
                    {
                        // The fallback searches keyword definitions of every submission unit, not
                        // only the last, and needs both the OID and the code to match.
                        isExist = true;
                    }

                    if (!isExist)
                    {
                        result = false;
                        msgParameters.Add(string.Format(Resources.ResourceManager.GetString(msgId), targetNode.Value, codeSystemNode.Value, path));
                    }
                }
            }

            return CreateErrorInfo(result, msgParameters);
        }

        /// <summary>
        /// CV Xmlから対象項目を検索する
        /// </summary>
        /// <returns>CV Xml格納Dtoリスト</returns>
        private List<CVDto> SelectCVDto()
        {
            // Builds one CVDto for each distinct (OID, CODE_VALUE) pair; later rows with the same
            // pair only add their related-keyword entry to the first row's list.
            var cvDtoList = new List<CVDto>();
            var dt = new CvCodeDataAccess(DbAccess).SelectAllCodeValue();
            // A null table gives an empty list, so Validate can only pass a path through the
            // keyword fallback.
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var cvDto = new CVDto();
                    cvDto.CVOid = dt.Rows[i]["OID"].ToString();
                    cvDto.CVType = dt.Rows[i]["CV_TYPE"].ToString();
                    cvDto.CVCodeValue = dt.Rows[i]["CODE_VALUE"].ToString();
                    cvDto.Keyword1 = dt.Rows[i]["KEYWORD_TYPE_1"].ToString();
                    cvDto.Keyword2 = dt.Rows[i]["KEYWORD_TYPE_2"].ToString();
                    cvDto.CoUKeywordDtoList = new List<CoUKeywordDto>();

                    var coUKeyword = new CoUKeywordDto();
                    coUKeyword.RelatedKeywordType = dt.Rows[i]["RELATED_KEYWORD_TYPE"].ToString();
                    coUKeyword.Optionality = dt.Rows[i]["OPTIONALITY"].ToString();

                    var targetCv = cvDtoList.Find(cv => cv.CVCodeValue == cvDto.CVCodeValue && cv.CVOid == cvDto.CVOid);
                    if (targetCv != null)
                    {
                        targetCv.CoUKeywordDtoList.Add(coUKeyword);
                    }
                    else
                    {
                        // Only the first row of a pair is filtered on an empty
                        // RELATED_KEYWORD_TYPE. For example, rows (O1,C1,"") then (O1,C1,"X") give
                        // a list holding only "X", while (O1,C1,"X") then (O1,C1,"") give both "X"
                        // and an empty entry.
                        if (!string.IsNullOrEmpty(coUKeyword.RelatedKeywordType))
                        {
                            cvDto.CoUKeywordDtoList.Add(coUKeyword);
                            cvDtoList.Add(cvDto);
                        }
                        else
                        {
                            cvDtoList.Add(cvDto);
                        }
                    }
                }
            }

            return cvDtoList;
        }
    }
}
