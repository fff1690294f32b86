/*
 * Checks that every keyword with an OID on each active CoU of the latest submission unit points at
 * a valid code system. A CV keyword must name a code system that CvRepository knows and that
 * appears as a CV-type entry in XmlCollectionDto.CVDtoList. A keyword-definition keyword, or one
 * with no list type, must match the OID of an active keyword definition. Bad keyword codes are
 * collected per CoU into at most two messages, C_MSG032 and C_MSG106.
 */
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Common.Models;
using lanvaRen.Common.Repositories;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class KeywordValidityCodeSystem : AbstractCheckRuleBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeywordValidityCodeSystem()
        {
        }

        public override ErrorInfoDto Validate()
        {
            var result = true;
            var msgParameters = new List<string>();

            // Only CoUs whose status equals CouStatusActive are checked.
            var couList = XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(cou => cou.CoUStatus.DataValue == CheckDefine.CouStatusActive);
            // For the first submission only the latest unit's definitions count; later submissions
            // merge the merged unit with the latest unit, so definitions from earlier submissions
            // are found too. Only active definitions are kept.
            var keydefs = (SubmissionSerialNum == 1
                ? DataCopy.DeepCopy(XmlCollectionDto.SubmissionUnitXmlDtoList.Last())
                : Util.CheckPreparation.MergeEach(new List<SubmissionUnitXmlDto>() { DataCopy.DeepCopy(MergedSubmissionUnit), DataCopy.DeepCopy(XmlCollectionDto.SubmissionUnitXmlDtoList.Last()) }, new SubmissionUnitXmlDto(null, 0), 0, 2)).SubmissionDto.ApplicationDto.KeywordDefinitionList.Where(row => row.KeywordDefinitionCodeStatus.DataValue == CheckDefine.CouStatusActive);
            var cvRepository = new CvRepository(DbAccess, null);

            foreach (var cou in couList)
            {
                var invalidCvCodes = new List<string>();
                var invalidKeyDefCodes = new List<string>();
                foreach (var keyword in cou.KeywordList)
                {
                    // Keywords without an OID are not checked at all.
                    if (keyword.KeywordCodeOid.DataValue != null)
                    {
                        var value = DataCopy.DeepCopy(keyword.KeywordCodeOid.DataValue);
                        if (keyword.KeywordCodeListType.DataValue == CheckDefine.KeywordCodeListTypeCv)
                        {
                            // An OID that the repository does not know is reported under C_MSG032.
                            if (!cvRepository.CvExists(new CodeSystem(value)))
                            {
                                result = false;
                                invalidCvCodes.Add(keyword.KeywordCode.DataValue);
                            }
                            else
                            {
                                // The OID is known to the repository but has no entry in
                                // CVDtoList, so it is reported under C_MSG106; an entry of the
                                // wrong type goes to C_MSG032 at the next branch.
                                var targetCvDto = XmlCollectionDto.CVDtoList.Find(row => row.CVOid == value);
                                if (targetCvDto == null)
                                {
                                    result = false;
                                    invalidKeyDefCodes.Add(keyword.KeywordCode.DataValue);
                                }
                                else if (targetCvDto.CVType != CheckDefine.KeywordCodeListTypeCv)
                                {
                                    result = false;
                                    invalidCvCodes.Add(keyword.KeywordCode.DataValue);
                                }
                            }
                        }
                        else if (keyword.KeywordCodeListType.DataValue == CheckDefine.KeywordCodeListTypeKeyDef || keyword.KeywordCodeListType.DataValue == null)
                        {
                            // A null list type is treated the same as a keyword definition; the
                            // OID must equal an active definition's OID exactly.
                            if (!keydefs.Any(key => value == key.KeywordDefinitionCodeOid.DataValue))
                            {
                                result = false;
                                invalidCvCodes.Add(keyword.KeywordCode.DataValue);
                            }
                        }
                    }
                }

                // Codes are joined with commas, e.g. "A" and "B" become "A,B", so a CoU gets at
                // most one message per category.
                if (invalidCvCodes.Count > 0)
                {
                    msgParameters.Add(string.Format(Resources.C_MSG032, cou.CoUId.DataValue, string.Join(",", invalidCvCodes)));
                }

                if (invalidKeyDefCodes.Count > 0)
                {
                    msgParameters.Add(string.Format(Resources.C_MSG106, cou.CoUId.DataValue, string.Join(",", invalidKeyDefCodes)));
                }
            }

            return CreateErrorInfo(result, msgParameters);
        }
    }
}
