/*
 * Reports files whose extension is not in a configured list. The first parameter holds the allowed
 * extensions separated by commas, and the second names a study-data folder under the application
 * path whose files are skipped. Files are gathered recursively from each subdirectory of the
 * application path. Each bad file adds a message with its path shown relative to the folder two
 * levels above the application path.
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
    /// ファイルフォーマットチェック
    /// </summary>
    public class FileFormat : AbstractCheckRuleBase
    {
        private static readonly char separator = ',';
        /// <summary>
        /// 初期化
        /// </summary>
        public FileFormat()
            : base()
        {
        }

        /// <summary>
        /// チェックを実行する
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            var msgIds = new List<string>();

            if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) ||
                this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // Entries are used as written, without trimming, and compared with the lower-cased
            // extension including its dot. So ".pdf,.xml" accepts "A.PDF", while an entry of "pdf"
            // or " .xml" matches nothing.
            string[] ext = this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(separator);
            var studyDataFolderName = this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            var parent = new System.IO.DirectoryInfo(this.AppliPath);
            var delP = parent.Parent.Parent.FullName + "\\";
            var studyDataDir = new System.IO.DirectoryInfo(System.IO.Path.Combine(parent.FullName, studyDataFolderName));
            // Only subdirectories are walked, so files lying directly in the application path are
            // not checked.
            foreach (var f in parent.GetDirectories())
            {
                // The skip test is a substring match on the full path, so any path containing the
                // study-data folder's full path is excluded.
                foreach (var f1 in f.GetFiles("*", System.IO.SearchOption.AllDirectories).Where(row => !row.FullName.Contains(studyDataDir.FullName)))
                {
                    if (!ext.Contains(f1.Extension.ToLower()))
                    {
                        var errorMsg = string.Format(Resources.C_MSG003, f1.FullName.Replace(delP, string.Empty));
                        msgIds.Add(errorMsg);
                    }
                }
            }
            return this.CreateErrorInfo(msgIds.Count == 0, msgIds);

        }

    }
}
