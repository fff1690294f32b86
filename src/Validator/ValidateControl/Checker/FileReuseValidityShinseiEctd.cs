/*
 * Reports documents added in the newest submission unit, meaning those with an empty update mode,
 * whose path starts with "../". A document is reported when the first folder after that prefix is
 * the serial of a submission unit coded as a response, and each such document adds one C_MSG094
 * message.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Common.Constants;
using CV = lanvaRen.Common.Constants.CV;
using lanvaRen.Validator.ValidateControl.Util;
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 文書ファイルの再利用妥当性チェック（申請eCTDOnly）
    /// </summary>
    public class FileReuseValidityShinseiEctd : AbstractCheckRuleBase
    {
        /// <summary>
        /// 親パス
        /// </summary>
        private const string parentPath = "../";

        /// <inheritdoc/>
        public override ErrorInfoDto Validate()
        {
            bool isSuccess = true;
            List<string> errorInfo = new List<string>();
            //参照元相対パス設定値(今回提出データのみの文書ファイル情報一覧をLOOP) 
            foreach (var doc in XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList
                .Where(row => string.IsNullOrEmpty(row.UpdateMode.DataValue) && (row.DocumentPath.DataValue ?? "").StartsWith(parentPath)))
            {
                //「../」の後ろからNをCurrentの連番として取得する
                int currentIndex = (doc.DocumentPath.DataValue ?? "").IndexOf(parentPath) + parentPath.Length;
                // Because the filter guarantees the "../" prefix, currentIndex is always 3. For
                // "../2/m1/a.pdf", the segment before the next slash is "2", giving serial 2; a
                // serial of -1 skips the document.
                int serial = StringParse.ToIntOrDefault((doc.DocumentPath.DataValue ?? "").Substring(currentIndex).Split('/')[0]);

                //parentPathの後ろがNで始まる場合
                if (serial != -1)
                {
                    // Serials count from one, so serial 2 selects the second unit. A serial of
                    // zero, or one beyond the list, yields null through ElementAtOrDefault and is
                    // skipped.
                    var process = XmlCollectionDto.SubmissionUnitXmlDtoList.ElementAtOrDefault(serial - 1);

                    //parentPathの後、XMLから取得した連番の文書が参照する場合
                    if (process != null && (process.SubmissionUnitCode.DataValue == CV.JpSubmissionUnit.Codes.JpResponse))
                    {
                        errorInfo.Add(string.Format(Resources.C_MSG094, doc.DocumentId.DataValue, doc.DocumentPath.DataValue));
                        isSuccess = false;
                    }
                }
            }

            return CreateErrorInfo(isSuccess, errorInfo);
        }
    }
}
