/*
 * Reports keywords of new contexts of use in the newest submission unit whose type is absent from
 * the keyword types of their matching CV entries. A CoU is examined only when it has no update
 * mode, no related CoUs and a status that StringMatch accepts against the first parameter under
 * the match mode in the second. CV entries match on both code and code OID. One message per
 * offending CoU is collected, and success means none was.
 */
using System;
using System.Collections.Generic;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 整合性チェック（使用禁止keyword情報チェック）
    /// </summary>
    public class NgKeyword : AbstractCheckRuleBase
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public NgKeyword()
        { }

        #endregion
        
        /// <summary>
        /// チェック実施
        /// </summary>
        /// <returns>ErrorInfoDto　チェック結果情報</returns>
        public override ErrorInfoDto Validate()
        {

            //Keyword情報NGリスト
            List<string> NgKeywordlist = new List<string>();

            //CheckRuleをテーブルに持つので、取得時に持ってきて動的パラメータを設定できるように変更
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // At least two parameters are required and none may be empty; otherwise the check
                // raises a parameter error rather than returning a result.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //CoU status value
            string CoU_Status_Value = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            //完全一致/部分一致フラグ
            string Complete_Or_Partial_Flag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;

            //項番4
            //CoU/CoU statusが必須入力中身Active かつ 新規である、かつ、Related collection /relatedCouが存在していない場合、
            //CoU情報を抽出して処理する
            foreach (CoUDto CoU in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().GetCtdCoU()
                .Where(cou => string.IsNullOrEmpty(cou.UpdateMode.DataValue) && cou.RelatedCoUList.Count == 0 
                        && StringMatch.GetPerfectOrPartialMatch(cou.CoUStatus.DataValue, CoU_Status_Value, Complete_Or_Partial_Flag)).ToList())
            {
                //CoU_CVの関連キー情報
                List<string> CVKeywordTypes = new List<string>();

                //CoU情報配下のCV情報と、CoU keyword情報を比較　マスタデータに存在しないkeyword値が存在しているか
                foreach (CVDto CV in XmlCollectionDto.CVDtoList.Where(cv => cv.CVCodeValue == CoU.CoUCode.DataValue 
                    && cv.CVOid == CoU.CoUCodeOid.DataValue && cv.CoUKeywordDtoList.Count > 0))
                {
                    // Types from every matching CV entry are pooled; duplicates are harmless
                    // because the pool is only searched with Contains.
                    foreach (CoUKeywordDto keyword in CV.CoUKeywordDtoList)
                    {
                        CVKeywordTypes.Add(keyword.RelatedKeywordType);
                    }
                    
                }
                //Businessとして使われてないkeyword
                if (CVKeywordTypes.Count != 0)
                {
                    // Reached only when the pool is non-empty, so a CoU whose CV entries give no
                    // keyword types has none of its keywords reported.
                    List<string> UnusedKeywords = new List<string>();

                    // Keywords with an empty type are skipped. With pooled types A and B, keywords
                    // typed A, C and C report the codes of both C keywords.
                    foreach (KeywordDto keyword in CoU.KeywordList.Where(row => !string.IsNullOrEmpty(row.KeywordCodeType.DataValue)))
                    {
                        if (!CVKeywordTypes.Contains(keyword.KeywordCodeType.DataValue))
                        {
                            UnusedKeywords.Add(keyword.KeywordCode.DataValue);
                        }
                    }

                    //存在する場合は、未使用のkeywordリスト
                    if (UnusedKeywords.Count > 0)
                    {
                        // C_MSG038 gets the CoU id, the unused codes joined by commas, and the CoU
                        // code.
                        string Message = string.Format(Resources.C_MSG038, CoU.CoUId.DataValue,string.Join(",", UnusedKeywords), CoU.CoUCode.DataValue);
                        NgKeywordlist.Add(Message);
                    }
                }
            }

            return CreateErrorInfo(NgKeywordlist.Count == 0, NgKeywordlist);
        }

    }
}
