using System;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// @class ReviewValidityActive
    /// @date 2024/09/26
    /// @brief
    /// <summary>
    public class ReviewValidityActive : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG081";

        /// <summary>
        /// @fn ReviewValidityActive
        /// @brief Constructor
        /// <summary>
        public ReviewValidityActive()
        { }

        /// <summary>
        /// @fn  Validate
        /// @brief バリデート処理を実施
        /// @return Validation result by ErrorInfoDto Class
        /// <summary>
        /// Review information update rule (ID:597).<br />
        /// 
        /// (1) The submission focused on must have at least one review whose status is “active”.
        /// </summary>

        public override ErrorInfoDto Validate()
        {
            #region Variables

            var result = true;
            var errorMessages = new List<string>();

            #endregion
            // 初回の提出であれば対象の提出単位を、それ以外はmergeしたものを確認する。
            if ((SubmissionSerialNum == 1 ? DataCopy.DeepCopy(XmlCollectionDto.SubmissionUnitXmlDtoList.Last()) : CheckPreparation.MergeEach(new List<SubmissionUnitXmlDto>() { DataCopy.DeepCopy(MergedSubmissionUnit), DataCopy.DeepCopy(XmlCollectionDto.SubmissionUnitXmlDtoList.Last()) }, new SubmissionUnitXmlDto(null, 0), 0, CheckDefine.RuleSearchCondition2)).SubmissionDto.ReviewList.Count(row => row.StatusCode.DataValue == CheckDefine.CouStatusActive) <= 0)
            {
                result = false;
                // The message takes no arguments.
                errorMessages.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId)));
            }


            return CreateErrorInfo(result, errorMessages);
        }
    }
}
