/*
 * Checks that folder names under the application folder fall within a configured length range. A
 * flag in the last parameter chooses between checking every folder outside a study data subfolder
 * or only the folders inside it. Each out-of-range folder adds a message with its relative path
 * and the maximum length, and any other flag value throws.
 */
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class FolderNameLength : AbstractCheckRuleBase
    {
        /// <summary>
        /// エラーのメッセージIDは単一
        /// </summary>
        private static readonly string msgId = "C_MSG015";


        /// <summary>
        /// 制御文字フォルダを検査対象外とする
        /// </summary>
        private const string isNotStudyData = "1";

        /// <summary>
        /// 制御文字フォルダだけを検査対象とする
        /// </summary>
        private const string isStudyData = "2";


        public FolderNameLength()
        {
        }

        /// <summary>
        /// バリデートチェック
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool validateResult = true;
            var validationMsgList = new List<string>();
            // At least four non-empty parameters are needed: minimum, maximum, the study data
            // folder name relative to AppliPath, and the flag. The flag is read from the last
            // entry, which is index 3 when exactly four are given.
            if ((CheckRuleInfoDto.CheckRuleParameterDtoList?.Count ?? 0) <= 3
                || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }
            var minLength = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.ToIntOrThrowException();
            var maxLength = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter.ToIntOrThrowException();

            // ディレクトリ操作用
            var appliDir = new DirectoryInfo(AppliPath);
            // This is the folder two levels above AppliPath, with a trailing backslash. Removing
            // it from full paths gives the relative paths used in messages.
            var inputDataDir = appliDir.Parent.Parent.FullName + @"\";
            var myNewStudyDataDir = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;
            var studyDataDir = new DirectoryInfo(Path.Combine(appliDir.FullName, myNewStudyDataDir));

            // 制御文字フォルダを検査対象とするか対象外にするかのフラグ
            var myFlag = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            //---------------------------------------
            // STARTING POINT
            //---------------------------------------
            switch (myFlag)
            {
                // 制御文字フォルダを行わない
                case isNotStudyData:
                    // Folders are skipped by a substring match on the full path, so the study data
                    // folder and everything beneath it are left out.
                    var appliDirectories = appliDir.GetDirectories("*", SearchOption.AllDirectories)
                       .Where(row => !row.FullName.Contains(studyDataDir.FullName));
                    foreach (var directory in appliDirectories)
                    {
                        // Both bounds are inclusive: with minimum 1 and maximum 8, "abcdefgh"
                        // passes and "abcdefghi" is reported.
                        if (minLength > directory.Name.Length || directory.Name.Length > maxLength)
                        {
                            validateResult = false;
                            validationMsgList.Add(string.Format(Resources.ResourceManager.GetString(msgId)
                                                       , directory.FullName.Replace(inputDataDir, string.Empty), maxLength));
                        }
                    }
                    break;
                // 制御文字フォルダだけ行う
                case isStudyData:
                    // If the study data folder is missing, nothing is checked and the result
                    // passes.
                    if (Directory.Exists(studyDataDir.FullName))
                    {
                        // GetDirectories returns only subfolders, so the name of the study data
                        // folder itself is not measured.
                        var studyDataFolders = studyDataDir.GetDirectories("*", SearchOption.AllDirectories);
                        foreach (var directory in studyDataFolders)
                        {

                            if (minLength > directory.Name.Length || directory.Name.Length > maxLength)
                            {
                                validateResult = false;
                                validationMsgList.Add(string.Format(Resources.ResourceManager.GetString(msgId)
                                                           , directory.FullName.Replace(inputDataDir, string.Empty), maxLength));
                            }
                        }
                    }
                    break;
                default:
                    // Unknown flags are rejected only here, after the parameters have been read
                    // but before any result is built.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            return CreateErrorInfo(validateResult, validationMsgList);
        }
    }
}
