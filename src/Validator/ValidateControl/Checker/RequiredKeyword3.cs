/*
 * Requires every CoU in the last submission unit to carry at least one keyword whose code OID
 * starts with each comma-separated OID prefix in the first parameter. Each missing prefix adds its
 * own message holding only the CoUId, so a CoU lacking two prefixes yields two identical messages.
 */
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class RequiredKeyword3 : AbstractCheckRuleBase
    {
        #region 内部定数
        private static readonly string msgId = "C_MSG037";
        #endregion

        public RequiredKeyword3()
        {

        }

        public override ErrorInfoDto Validate()
        {
            bool validResult = true;
            List<string> msgParameter = new List<string>();
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0)
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                //パラメータが正しくないため、ValidationExceptionを返却
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //候補リストがONのCoUを特定
            string[] parentsOids = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(',');
            foreach (CoUDto cou in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList)
            {
                //各CoUに対して
                foreach (string pOid in parentsOids)
                {
                    // Empty entries from a doubled or trailing comma, e.g. "a,,b", are skipped
                    // rather than matching every OID.
                    if (string.IsNullOrEmpty(pOid))
                    { continue; }
                    //列挙値で必須となっているものがあるかの判定
                    bool isExistValue = false;
                    // A null code OID is read as an empty string, so that keyword counts as absent
                    // for every prefix.
                    foreach (KeywordDto keyword in cou.KeywordList.Where(row => (row.KeywordCodeOid.DataValue ?? string.Empty).StartsWith(pOid)))
                    {
                        {
                            isExistValue = true;
                            break;
                        }
                    }

                    //列挙値で必須となっているものが存在しない場合
                    if (!isExistValue)
                    {
                        validResult = false;
                        msgParameter.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), cou.CoUId.DataValue));
                    }
                }
            }

            return CreateErrorInfo(validResult, msgParameter);
        }

    }
}
