/*
 * Reports directories nested deeper than configured limits. Depth is counted from the folder two
 * levels above the application path. Directories under an m5\datasets branch get their limit from
 * the second parameter, and all others use the first. Each directory under the application path
 * that exceeds its limit adds a message with its depth, the limit and its relative path.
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
    /// ディレクトリ階層数チェック。
    /// </summary>
    public class FolderNumber : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG006";
        /// <summary>
        /// 初期化
        /// </summary>
        public FolderNumber()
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

            if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) ||
                this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            var nomalDirectoryNumber = StringParse.ToIntOrThrowException(this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter);
            var m5ComdatadirDirectoryNumber = StringParse.ToIntOrThrowException(this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter);

            DirectoryInfo appliPathInfo = new DirectoryInfo(this.AppliPath);
            var basePath = appliPathInfo.Parent.Parent.FullName;
            // The trailing separator makes the replace below strip the base and its separator
            // together, so the relative path starts with a folder name.
            if (!basePath.EndsWith("\\"))
            {
                basePath += "\\";
            }
            var directoryList = appliPathInfo.GetDirectories("*", System.IO.SearchOption.AllDirectories);

            foreach (var directoryInfo in directoryList)
            {
                var relative = directoryInfo.FullName.Replace(basePath, string.Empty);

                var arr = relative.Split('\\');
                // Depth also counts the two levels above the application path. With base C:\root\
                // and directory C:\root\e1\s1\m5\datasets\x, the relative path e1\s1\m5\datasets\x
                // gives five segments.
                var depth = arr.Length;
                int limitDepth = 0;
                // The depth guard keeps arr[3] in range, and depth 4 is the m5\datasets folder
                // itself. The comparison is case-sensitive, so "M5\Datasets" falls under the
                // normal limit.
                if (depth >= 4 && arr[2] + "\\"+ arr[3] == "m5\\datasets")
                {
                    limitDepth = m5ComdatadirDirectoryNumber;
                }
                else
                {
                    limitDepth = nomalDirectoryNumber;
                }

                // A depth equal to the limit passes; only a greater depth fails.
                if (limitDepth < depth)
                {
                    returnFlag = false;
                    msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), depth, limitDepth, relative));
                }
            }

            return this.CreateErrorInfo(returnFlag, msgIds);
        }

    }
}
