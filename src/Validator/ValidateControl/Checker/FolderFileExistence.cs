/*
 * Confirms that every document file listed in the newest submission unit exists on disk. Each
 * document without an update mode is looked up under the application path. When
 * FileExistenceCheckUtil judges it a past document for EctdNumber and SubmissionSerialNum, it is
 * also looked up under GenponPath. A document found in neither place adds a C_MSG055 message, and
 * the result succeeds only when no message was added.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// フォルダ、ファイル存在チェック。
    /// </summary>
    public class FolderFileExistence : AbstractCheckRuleBase
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public FolderFileExistence()
            : base()
        {
        }

        /// <summary>
        /// チェック実行
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            var msgIds = new List<string>();
            // A null or empty path reaches the C_MSG055 branch below. Documents with an update
            // mode are not checked.
            var docList = this.XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList.Where(doc => string.IsNullOrEmpty(doc.UpdateMode.DataValue));
            foreach (var document in docList)
            {
                if (string.IsNullOrEmpty(document.DocumentPath.DataValue))
                {
                    var errorMsgId = string.Format(Resources.C_MSG055, document.DocumentId.DataValue, document.DocumentPath.DataValue);
                    msgIds.Add(errorMsgId);
                }
                else
                {
                    var searchPathList = new List<string> { AppliPath };
                    // GenponPath is searched in addition to the application path, not instead of
                    // it, so a past document found in either location passes.
                    if (FileExistenceCheckUtil.IsPastDocument(document.DocumentPath.DataValue, EctdNumber, SubmissionSerialNum))
                    {
                        searchPathList.Add(GenponPath);
                    }
                    // Path.Combine returns the document path unchanged when that path is rooted,
                    // so an absolute path is checked as it is.
                    if (!searchPathList.Any(path => File.Exists(System.IO.Path.Combine(path, document.DocumentPath.DataValue))))
                    {
                        var errorMsgId = string.Format(Resources.C_MSG055, document.DocumentId.DataValue, document.DocumentPath.DataValue);
                        msgIds.Add(errorMsgId);
                    }
                }
            }

            return this.CreateErrorInfo(msgIds.Count == 0, msgIds);
        }



    }
}
