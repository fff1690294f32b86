/*
 * Flags CoUs in the newest submission unit whose status matches the configured parameters and
 * whose ID is still active in a "jp_response" submission unit. Validate first reads two non-empty
 * rule parameters. It then filters the last unit's CoU list with StringMatch and scans every
 * jp_response unit in the collection for an active CoU with no update mode and the same ID. Each
 * hit adds one message and fails the result.
 */
using System.Collections.Generic;
using System.Linq;

using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// CoU削除有効性チェック(新規)
    /// </summary>
    public class CoUDeletionValidityShinsei : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG068";
        /// <summary>
        /// 初期化
        /// </summary>
        public CoUDeletionValidityShinsei()
            : base()
        {
        }

        /// <summary>
        /// チェック実行
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool returnFlag = true;
            var msgIds = new List<string>();
            // At least two parameters, none null or empty, are required. A null list also fails
            // here, because the null-conditional count is null and the comparison is false.
            if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) ||
                this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // The first and second parameters are both passed to
            // StringMatch.GetPerfectOrPartialMatch with each CoU's status value, and only CoUs it
            // accepts are checked.
            var targetCoUList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().CoUList.Where(row => StringMatch.GetPerfectOrPartialMatch(row.CoUStatus.DataValue, this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter, this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter));
            var jpResponseList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Where(row => row.SubmissionUnitCode.DataValue == "jp_response");
            foreach (var cou in targetCoUList)
            {
                var checkResult = true;
                var delGenponNo = string.Empty;
                foreach (var jpResponse in jpResponseList)
                {
                    foreach (var jpResponseCou in jpResponse.CoUList.Where(c => string.IsNullOrEmpty(c.UpdateMode.DataValue) && c.CoUStatus.DataValue == CheckDefine.CouStatusActive))
                    {
                        if (cou.CoUId.DataValue == jpResponseCou.CoUId.DataValue)
                        {
                            checkResult = false;
                            // The search stops at the first matching jp_response unit, so only its
                            // sequence number is reported even if later responses hold the same
                            // CoU.
                            delGenponNo = jpResponse.SubmissionDto.SequenceNumber.DataValue;
                            break;
                        }
                    }
                    if (!checkResult)
                    {
                        break;
                    }
                }

                if (!checkResult)
                {
                    // The message arguments are, in order: this submission's serial number, the
                    // CoU ID and the sequence number found above.
                    msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), this.SubmissionSerialNum.ToString(), cou.CoUId.DataValue, delGenponNo));
                    returnFlag = false;
                }
            }
            return this.CreateErrorInfo(returnFlag, msgIds);
        }

    }
}
