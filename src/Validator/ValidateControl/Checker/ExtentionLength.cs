/*
 * Checks every file under the application folder, apart from a configured study data subfolder,
 * and adds a message for each file whose extension length (without the dot) is not one of the
 * allowed values. The message gives the file name, the allowed list and the file's relative path.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.Validator.Properties;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class ExtentionLength : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG018";

        private static readonly char separator = ',';


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtentionLength()
        {
        }

        /// <summary>
        /// バリデーション
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool validateResult = true;
            var validationMsgList = new List<string>();

            // パラメータのNullまたは要素数チェック
            if ((CheckRuleInfoDto.CheckRuleParameterDtoList?.Count ?? 0) <= 1)
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            var validExtensionLengthList = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(separator);
            // The first parameter is a comma-separated list of lengths, so "3,4" becomes [3, 4].
            // The second parameter names the study data folder relative to AppliPath.
            var extensionLength = validExtensionLengthList.Select(s => s.ToIntOrThrowException()).ToArray();
            var myNewStudyDataDir = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;


            // パラメータのNullまたは要素数チェック
            if (extensionLength.Length == 0 || string.IsNullOrEmpty(myNewStudyDataDir))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            var appliDir = new DirectoryInfo(AppliPath);
            // This is the folder two levels above AppliPath, with a trailing backslash. Removing
            // it from full paths makes messages show paths relative to that folder.
            var inputDataDir = appliDir.Parent.Parent.FullName + @"\";
            var studyDataDir = new DirectoryInfo(Path.Combine(appliDir.FullName, myNewStudyDataDir));

            //---------------------------------------
            // STARTING POINT
            //---------------------------------------
            foreach (var file in appliDir.GetFiles("*", SearchOption.AllDirectories)
                .Where(row => !row.FullName.Contains(studyDataDir.FullName)))
            {
                // Extension includes the dot, so with [3, 4] "a.pdf" gives 3 and passes, while
                // "a.js" gives 2 and fails. A file without an extension gives -1. Files are
                // skipped when their full path contains the study data folder path.
                if (!extensionLength.Contains(file.Extension.Length - 1))
                {
                    validateResult = false;
                    validationMsgList.Add(string.Format(Resources.ResourceManager.GetString(msgId)
                                            , file.Name, string.Join(",", validExtensionLengthList), file.FullName.Replace(inputDataDir, string.Empty)));
                }
            }

            return CreateErrorInfo(validateResult, validationMsgList);
        }
    }
}
