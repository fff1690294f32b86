/*
 * Reports documents in the newest submission unit whose relative path contains a forbidden
 * delimiter string, given as the first parameter. Every document is checked regardless of its
 * update mode. Each match adds a message with the document ID and its path.
 */
using System.Collections.Generic;
using System.Linq;

using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 相対パス区切り文字チェック
    /// </summary>
    public class RelativePathDelimiter : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG054";
        /// <summary>
        /// 初期化
        /// </summary>
        public RelativePathDelimiter()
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

            // At least one non-empty parameter is required. Any extra parameters are checked for
            // emptiness but are otherwise unused.
            if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) ||
                this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            var pathDelimiter = this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            foreach (var document in this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList)
            {
                // A null path is treated as empty and never matches. The test is an ordinal
                // substring search, so with delimiter "\" a path such as m1\a.pdf is flagged.
                if ((document.DocumentPath.DataValue ?? string.Empty).Contains(pathDelimiter))
                {
                    returnFlag = false;
                    msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), document.DocumentId.DataValue, document.DocumentPath.DataValue));
                }
            }
            return this.CreateErrorInfo(returnFlag, msgIds);
        }
    }
}
