/*
 * Checks the direct contents of the XML folder against expected folder and file names taken from
 * the parameters, with the last parameter choosing the mode. Flag 0 requires every listed folder
 * and file to exist. Flag 1 reports any top-level folder or file that is not listed, checking each
 * kind only when its list is non-empty. Offending names are collected first and then turned into
 * one message each, with a different message for each mode.
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DB.Extend.Model;
    using Model;
    using Properties;
    using Util;

    public class SecondFolderComponents : AbstractCheckRuleBase
    {
        private static readonly string msgId1 = "C_MSG007";
        private static readonly string msgId2 = "C_MSG008";

        private const string notIncludedFlg = "0";
        private const string includedFlg = "1";

        // ReSharper disable once InconsistentNaming
        private static readonly char separator = ',';

        public SecondFolderComponents()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool result = true;

            List<string> generateErrorMessageList = new List<string>();
            List<string> errorMessageDataList = new List<string>();

            // Empty parameters are allowed here, as long as there are at least three, not all of
            // them are empty and the last one, the mode flag, is set.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 2) ||
                CheckRuleInfoDto.CheckRuleParameterDtoList.All(row => string.IsNullOrEmpty(row.Parameter))
                || string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter)
            )
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            List<string> firstFolderElementList = new List<string>();
            if (!string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter))
            {
                // Parameter 0 is a comma-separated list of folder names; Split keeps spaces, so
                // "m2, m3" expects a folder named " m3".
                firstFolderElementList.AddRange(CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(separator));
            }

            // The file names depend on the parameter count. With five parameters, parameters 1 and
            // 2 are each added as a single name only when both are set, and parameter 3 adds a
            // comma-separated list. With three parameters, parameter 1 is the list. Any other
            // count, such as four, leaves the file list empty.
            List<string> fileElementList = new List<string>();
            // Parameter5あり
            if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count == 5)
            {
                if (!string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter) &&
                    !string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter))
                {
                    fileElementList.Add(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter);
                    fileElementList.Add(CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter);
                }

                if (!string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter))
                {
                    fileElementList.AddRange(CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter.Split(separator));
                }
            }
            // Parameter5なし
            else if (CheckRuleInfoDto.CheckRuleParameterDtoList.Count == 3)
            {
                if (!string.IsNullOrEmpty(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter))
                {
                    fileElementList.AddRange(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter.Split(separator));
                }
            }

            // At least one expected name is needed; e.g. three parameters with 0 and 1 empty but
            // the flag set pass the first check yet fail here.
            if (firstFolderElementList.Count == 0 && fileElementList.Count == 0)
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            string isCheckFolderAndFileFlg = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            DirectoryInfo targetFolder = new DirectoryInfo(AppliPath);

            switch (isCheckFolderAndFileFlg)
            {
                case notIncludedFlg:

                    // The Any test only guards the collection step, which repeats the existence
                    // test, so each missing folder is recorded once.
                    if (firstFolderElementList.Count > 0 &&
                        firstFolderElementList.Any(first => !Directory.Exists(Path.Combine(targetFolder.FullName, first))))
                    {
                        result = false;
                        errorMessageDataList.AddRange(from first in firstFolderElementList where !Directory.Exists(Path.Combine(targetFolder.FullName, first)) select first);
                    }

                    // File names are resolved directly under the XML folder, just as the folders
                    // are.
                    if (fileElementList.Count > 0 &&
                        fileElementList.Any(file => !File.Exists(Path.Combine(targetFolder.FullName, file))))
                    {
                        result = false;
                        errorMessageDataList.AddRange(fileElementList.Where(file => !File.Exists(Path.Combine(targetFolder.FullName, file))));
                    }

                    break;
                case includedFlg:
                    // フォルダチェック
                    if (firstFolderElementList.Count > 0)
                    {
                        // Only the top level is listed; List.Contains compares case-sensitively,
                        // so with m2 expected a folder named M2 is recorded as unexpected.
                        DirectoryInfo[]? dirInfos = targetFolder.GetDirectories();
                        foreach (var dirInfo in dirInfos)
                        {
                            if (!firstFolderElementList.Contains(dirInfo.Name))
                            {
                                result = false;
                                errorMessageDataList.Add(dirInfo.Name);
                            }
                        }
                    }

                    // ファイルチェック
                    if (fileElementList.Count > 0)
                    {
                        // E.g. with a.xml and b.xml expected, a top-level file c.txt is recorded,
                        // while subfolders' files are not looked at.
                        FileInfo[]? fileInfos = targetFolder.GetFiles();
                        foreach (var fileInfo in fileInfos)
                        {
                            if (!fileElementList.Contains(fileInfo.Name))
                            {
                                result = false;
                                errorMessageDataList.Add(fileInfo.Name);
                            }
                        }
                    }

                    break;

                default:
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // Messages are built only on failure, and the mode switch is repeated to choose
            // between the missing-name message for flag 0 and the unexpected-name message for flag
            // 1.
            if (!result)
            {
                switch (isCheckFolderAndFileFlg)
                {
                    case notIncludedFlg:
                        foreach (var errorMessageData in errorMessageDataList)
                        {
                            generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId1), errorMessageData));
                        }

                        break;
                    case includedFlg:
                        foreach (var errorMessageData in errorMessageDataList)
                        {
                            generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId2), errorMessageData));
                        }

                        break;
                }

            }

            return CreateErrorInfo(result, generateErrorMessageList);
        }
    }
}
