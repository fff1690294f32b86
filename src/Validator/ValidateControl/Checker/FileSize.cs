/*
 * Reports files larger than a configured limit in megabytes. The first parameter is the limit as
 * an integer, and the second is a study-data folder name whose files are skipped. Every file under
 * the application path is measured, recursively. Each oversized file adds a message with its
 * relative path, its size and the limit.
 */
using System.Collections.Generic;
using System.Linq;

using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// ファイルサイズ上限値チェック
    /// </summary>
    public class FileSize : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG056";
        /// <summary>
        /// 初期化
        /// </summary>
        public FileSize()
            : base()
        {
        }

        /// <summary>
        /// チェックを実行する
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool returnFlag = true;
            var msgIds = new List<string>();

            if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) ||
                this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            var size = StringParse.ToIntOrThrowException(this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter);
            var studyDataFolderName = this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;
            var parent = new System.IO.DirectoryInfo(this.AppliPath);
            var delP = parent.Parent.Parent.FullName + "\\";
            var studyDataDir = new System.IO.DirectoryInfo(System.IO.Path.Combine(parent.FullName, studyDataFolderName));
            foreach (var f in parent.GetFiles("*", System.IO.SearchOption.AllDirectories).Where(row => !row.FullName.Contains(studyDataDir.FullName)))
            {
                // The size is in binary megabytes: 5,505,024 bytes gives 5.25. The test is
                // strictly greater, so a file of exactly 5,242,880 bytes passes a limit of 5.
                var roundMb = (float)f.Length / 1024 / 1024;
                if (roundMb > size)
                {
                    returnFlag = false;
                    // The reported size is truncated, not rounded, to two decimals, so 5.259 shows
                    // as 5.25MB. Paths are made relative by removing the folder two levels above
                    // the application path.
                    msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), f.FullName.Replace(delP, string.Empty), (System.Math.Truncate(roundMb * 100d) / 100d).ToString() + "MB", size.ToString() + "MB"));
                }
            }
            return this.CreateErrorInfo(returnFlag, msgIds);
        }
    }
}
