using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using lanvaRen.Validator.XmlControl;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model;
using lanvaRen.Validator.ValidateControl.Model;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class StudyDataReportExistence: AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG023";
        public static readonly char separator = ',';

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StudyDataReportExistence()
        {
        }

        /// <summary>
        /// 試験データのCoUごとに、同じキーワードの組み合わせを持つ
        /// 報告書のCoUが存在するかどうかをチェックし、
        /// エラー情報を作成する。
        /// </summary>
        /// <returns>エラー情報</returns>
        public override ErrorInfoDto Validate()
        {
            bool result = true;
            var messages = new List<string>();

            // One or more value in the following arguments are null or empty.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) ||
                  CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                //The Parameter is not set properly.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // Category B submissions are rejected here rather than validated, so this check only
            // runs for other categories.
            if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CategoryEvent2Code.DataValue == "jp_initial_b")
            {
                //The specified target eCTD is category-B and cannot execute this check.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "対象eCTDは種別Bのため、本チェックを実施できません。");
            }

            // Parameters are read by position: status value, match-mode flag, then the
            // comma-separated keyword types. The guard above only ensures a count above zero, so
            // fewer than three parameters fail on indexing.
            string specifiedValue = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            string matchFlag = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            List<string> matchKeywordTypeList = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter.Split(separator).ToList();
            List<CoUDto> targetCouList = new List<CoUDto>();

            //With respect to study data CoUs, those that match all of the following are checked.
            //(1) With respect to Status, match the specified value.
            //(2) UpdateMode does not exist.
            //(3) RelatedCoU does not exist.
            targetCouList.AddRange(
                XmlCollectionDto.SubmissionUnitXmlDtoList.Last().GetStudyCoU().Where(cou => checkCou(cou, specifiedValue, matchFlag))
            );

            // For category C, study data from every category B submission in the collection is
            // added, so a study entry there also needs a matching report entry.
            if (XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CategoryEvent2Code.DataValue == "jp_initial_c")
            {
                //For category C, Check the all Study Data on the eCTDs for category B in the same manner.
                XmlCollectionDto.SubmissionUnitXmlDtoList.Where(row => row.CategoryEvent2Code.DataValue == "jp_initial_b").ToList().ForEach(s =>
                {
                    targetCouList.AddRange(
                        s.GetStudyCoU().Where(cou => checkCou(cou, specifiedValue, matchFlag))
                    );
                });
            }

            //If SequenceNumber=1, make a copy of the last element of SubmissionUnitDto list. Otherwise, merge copies of MergedSubmissionUnit and the last element of SubmissionUnitDto list.
            //Then keep only the active CoUs that are not study data.
            var compareCouList = (SubmissionSerialNum == 1 ?
                Util.DataCopy.DeepCopy(XmlCollectionDto.SubmissionUnitXmlDtoList.Last()) :
                Util.CheckPreparation.MergeEach(new List<SubmissionUnitXmlDto>() { Util.DataCopy.DeepCopy(MergedSubmissionUnit), Util.DataCopy.DeepCopy(XmlCollectionDto.SubmissionUnitXmlDtoList.Last()) },
                new SubmissionUnitXmlDto(null, 0), 0, 2))
                .CoUList.Where(cou => cou.CoUStatus.DataValue == CheckDefine.CouStatusActive && cou.StudyDataFlg == false).ToList();

            // Check each CoU on the list of the object CoU
            foreach (CoUDto targetCou in targetCouList)
            {
                // Stays false unless some candidate report entry holds every selected keyword of
                // the study entry.
                bool isExistFlag = false;

                //Select any CoU that matches both CoUCode and CoUCodeOID from CoU obtained by the above steps.
                var matchCou = SelectAnyMatchCoU(targetCou, compareCouList.Where(cou => cou.CoUCode.DataValue == targetCou.CoUCode.DataValue && cou.CoUCodeOid.DataValue == targetCou.CoUCodeOid.DataValue).ToList(), matchKeywordTypeList);

                //If there is at least one CoU as remaining result obtained above, check the combination of CV of Keyword that matches the type specified by the parameter to determine whether CoU of the same combination exists.
                if (matchCou.Count > 0)
                {
                    // Only keywords whose type is among the parameter types take part; other
                    // keywords never affect the result.
                    IEnumerable<KeywordDto> matchKeyword = targetCou.KeywordList.Where(targetKey => matchKeywordTypeList.Any(matchKeyType => targetKey.KeywordCodeType.DataValue == matchKeyType));
                    bool fullKeywordExistFlag = false;

                    //Keywords to be compared are the same as the above keywords to be specified.
                    foreach (var compareCou in matchCou)
                    {
                        // Counts how many selected study keywords this candidate matches; the
                        // candidate qualifies only when the count equals the number of selected
                        // keywords.
                        int targetKey = 0;
                        foreach (var targetKeyword in matchKeyword)
                        {
                            //Depending on KeywordCodeListType, if it is Controlled-Vocabulary compare it with KeywordCodeListType, KeywordCodeType and KeywordCode,
                            //and if it is Keyword definition compare it with KeywordCodeListType, KeywordCodeType, KeywordCode and KeywordCodeOID.
                            if (compareCou.KeywordList.Any(comKey =>
                            {
                                // Controlled-vocabulary keywords match on list type, keyword type
                                // and code only.
                                if (targetKeyword.KeywordCodeListType.DataValue == Common.Constants.KeywordCodeListType.CV.ToString())
                                {
                                    return comKey.KeywordCodeListType.DataValue == Common.Constants.KeywordCodeListType.CV.ToString() &&
                                        comKey.KeywordCodeType.DataValue == targetKeyword.KeywordCodeType.DataValue && comKey.KeywordCode.DataValue == targetKeyword.KeywordCode.DataValue;
                                }
                                return false;
                            }))
                            {
                                targetKey++;
                            }
                            else if (compareCou.KeywordList.Any(comKey =>
                            {
                                // Keyword-definition keywords additionally need the same code OID,
                                // since the code alone can repeat across definitions.
                                if (targetKeyword.KeywordCodeListType.DataValue == Common.Constants.KeywordCodeListType.KeywordDefinition.ToString())
                                {
                                    return comKey.KeywordCodeListType.DataValue == Common.Constants.KeywordCodeListType.KeywordDefinition.ToString() &&
                                        comKey.KeywordCodeType.DataValue == targetKeyword.KeywordCodeType.DataValue && comKey.KeywordCode.DataValue == targetKeyword.KeywordCode.DataValue && comKey.KeywordCodeOid.DataValue == targetKeyword.KeywordCodeOid.DataValue;
                                }
                                return false;
                            }))
                            {
                                targetKey++;
                            }
                        }

                        //A flag indicating whether a CoU exists with the same combination in the comparison CoU for the above target keyword
                        if (targetKey == matchKeyword.Count())
                        {
                            fullKeywordExistFlag = true;
                            break;
                        }
                    }

                    if (fullKeywordExistFlag)
                    {
                        isExistFlag = true;
                    }
                }

                // A study entry with no candidate, or with no candidate covering all selected
                // keywords, yields one message naming the entry and the keyword types.
                if (!isExistFlag)
                {
                    result = false;
                    messages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), targetCou.CoUId.DataValue, string.Join(",", matchKeywordTypeList)));
                }
            }
            return CreateErrorInfo(result, messages);
        }

        /// <summary>
        /// Determine related CoU conditions
        /// </summary>
        /// <param name="targetCou"></param>
        /// <param name="specifiedValue"></param>
        /// <param name="matchFlag"></param>
        /// <returns></returns>
        private bool checkCou(CoUDto targetCou, string specifiedValue, string matchFlag)
        {
            // A study entry is checked only when its status matches the parameter, it has no
            // update mode and no related entries.
            if (Util.StringMatch.GetPerfectOrPartialMatch(targetCou.CoUStatus.DataValue, specifiedValue, matchFlag) &&
                string.IsNullOrEmpty(targetCou.UpdateMode.DataValue) && targetCou.RelatedCoUList.Count == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Select the related CoU from the object CoU
        /// </summary>
        /// <param name="targetCou"></param>
        /// <param name="compareCouList"></param>
        /// <param name="keyList"></param>
        /// <returns></returns>
        private List<CoUDto> SelectAnyMatchCoU(CoUDto targetCou, List<CoUDto> compareCouList, List<string> keyList)
        {
            // Candidates must carry exactly the same set of selected keyword types as the target,
            // in both directions; codes are compared later.
            List<CoUDto> resultCou = new List<CoUDto>();

            //Target is CoU of compareCouList
            foreach (var compareCou in compareCouList)
            {
                bool couKeywordMatchFlag = true;

                //Extract KeywordCodeType only in keyList from the CoU on the path, It is determined that the extracted KeywordCodeType exists in comparison CoU. It is excluded from the comparison CoU else.
                foreach (var targetKeyword in targetCou.KeywordList.Where(keyword => keyList.Any(key => key == keyword.KeywordCodeType.DataValue)))
                {
                    // Drop a candidate lacking a selected keyword type that the target has.
                    if (!compareCou.KeywordList.Any(comKey => comKey.KeywordCodeType.DataValue == targetKeyword.KeywordCodeType.DataValue))
                    {
                        couKeywordMatchFlag = false;
                        break;
                    }
                }

                //Target is the specified path obtained for each comparison CoU.
                //Extract KeywordCodeType only in keyList from the comparison CoU.
                //Determine that the extracted KeywordCodeType is in the object path. It is excluded from the comparison CoU else.
                foreach (var comKey in compareCou.KeywordList.Where(keyword => keyList.Any(key => key == keyword.KeywordCodeType.DataValue)))
                {
                    // Drop a candidate having a selected keyword type the target lacks, so extra
                    // types prevent a match.
                    if (!targetCou.KeywordList.Any(targetKey => targetKey.KeywordCodeType.DataValue == comKey.KeywordCodeType.DataValue))
                    {
                        couKeywordMatchFlag = false;
                        break;
                    }
                }

                //Make a List of comparison CoU(extracting both CoU that all KeywordCodeTypes match between comparison path and comparison CoU and CoU that all KeywordCodeType existing on the path matches CV of CoU (no extra KeywordCodeType exists)).
                if (couKeywordMatchFlag)
                {
                    resultCou.Add(compareCou);
                }
            }

            return resultCou;
        }
    }
}
