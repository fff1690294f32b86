/*
 * Checks the m1 folder directly under the XML folder against an expected subfolder name from
 * parameter 0, with the last parameter choosing the mode. Flag 0 requires that subfolder to exist.
 * Flag 1 requires m1 to hold no files and no other subfolders. If m1 itself is absent, either mode
 * passes, and any other flag value is a configuration error.
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DB.Extend.Model;
    using Model;
    using Properties;

    public class M1FolderComponents : AbstractCheckRuleBase
    {
        private static readonly string msgIdNotExist = "C_MSG001";
        private static readonly string msgIdExist = "C_MSG002";
        private static readonly string m1FolderName = "m1";

        /// <summary>
        /// Values of the last parameter that select the check mode.
        /// </summary>
        private const string notIncludedFlag = "0";
        private const string includedFlag = "1";

        public M1FolderComponents()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool result = true;

            List<string> generateErrorMessageList = new List<string>();

            // Requires at least two parameters, all of them non-empty.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            string folderName = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            // The mode is read from the last parameter, so with more than two parameters the
            // middle ones are ignored.
            string isCheckFolderAndFileFlag = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            DirectoryInfo xmlDirInfo = new DirectoryInfo(AppliPath);
            string m1FolderPath = xmlDirInfo.FullName + "\\" + m1FolderName;

            switch (isCheckFolderAndFileFlag)
            {
                case notIncludedFlag:
                    if (!Directory.Exists(m1FolderPath))
                    {
                        return CreateErrorInfo(result, generateErrorMessageList);
                    }

                    // Mode 0 tests only whether the expected subfolder is present; nothing else in
                    // m1 is examined.
                    if (!Directory.Exists(m1FolderPath + "\\" + folderName))
                    {
                        generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgIdNotExist), folderName));
                        result = false;
                    }

                    break;

                case includedFlag:
                    if (!Directory.Exists(m1FolderPath))
                    {
                        return CreateErrorInfo(result, generateErrorMessageList);
                    }

                    // Only the top level of m1 is inspected; deeper contents are not checked.
                    DirectoryInfo m1DirInfo = new DirectoryInfo(m1FolderPath);
                    // m１直下にファイルが存在したらNG
                    if (m1DirInfo.GetFiles().Length > 0)
                    {
                        result = false;
                        generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgIdExist), folderName));
                        // Leaves the switch at once, so stray files stop the check before
                        // subfolders are looked at.
                        break;
                    }

                    // Any subfolder with a different name fails, and the loop stops at the first
                    // one, so mode 1 adds at most one message, which names the expected folder;
                    // e.g. with jp expected and m1 holding jp and us, one message is added.
                    foreach (DirectoryInfo m1SubDirInfo in m1DirInfo.GetDirectories())
                    {
                        if (m1SubDirInfo.Name != folderName)
                        {
                            result = false;
                            generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgIdExist), folderName));
                            break;
                        }
                    }

                    break;

                default:
                    // Any flag other than 0 or 1 is a configuration error.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            return CreateErrorInfo(result, generateErrorMessageList);
        }
    }
}
