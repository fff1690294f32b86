/*
 * Tests the path of every new document in the newest submission unit against a regular expression
 * given as the first rule parameter, adding one C_MSG051 message with the document id and path for
 * each path that does not match.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// Document　path終わりカレントフォルダ以外禁止チェック
    /// </summary>
    public class PathCurrentFolder : AbstractCheckRuleBase
    {
        #region Class parameters

        private static readonly string msgId = "C_MSG051";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PathCurrentFolder()
        { }

        #endregion

        /// <summary>
        /// チェック実施
        /// </summary>
        /// <returns>ErrorInfoDto　チェック結果情報</returns>
        public override ErrorInfoDto Validate()
        {
            bool IsSuccess = true;
            List<string> errorMsgs = new List<string>();

            //CheckRuleをテーブルに持つので、取得時に持ってきて動的パラメータを設定できるように変更
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                // One non-empty parameter is required; any further ones are ignored but must also
                // be non-empty.
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //受け取りのパラメータ
            string parame = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;

            // Documents with an update mode or without a path are skipped.
            foreach(DocumentDto doc in base.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList
                .Where(row => string.IsNullOrEmpty(row.UpdateMode.DataValue) && row.DocumentPath.DataValue != null))
            {
                // IsMatch accepts a match anywhere in the path, so the pattern must anchor itself
                // to test only the ending; an invalid pattern throws from Regex.
                if (!Regex.IsMatch(doc.DocumentPath.DataValue, parame))
                {
                    IsSuccess = false;
                    errorMsgs.Add(string.Format(lanvaRen.Validator.Properties.Resources.ResourceManager.GetString(msgId),doc.DocumentId.DataValue,doc.DocumentPath.DataValue));
                }
            }

            return CreateErrorInfo(IsSuccess, errorMsgs);
        }
    }
}
