/*
 * Checks path lengths against a minimum in parameter 0 and a maximum in parameter 1. Parameter 2
 * names the study data folder under the XML folder, and the last parameter chooses what is
 * measured. Flag 1 measures every entry under the XML folder that lies outside the study data
 * folder, relative to the submission unit root. Flag 2 measures entries inside the study data
 * folder, relative to the XML folder. Each path out of range adds one message.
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

    public class PathLength : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG010";
        private const string isNotStudyData = "1";
        private const string isStudyData = "2";

        public PathLength()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool result = true;

            List<string> generateErrorMessageList = new List<string>();

            // Requires at least four parameters, none of them empty.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 3) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            DirectoryInfo xmlDirInfo = new DirectoryInfo(AppliPath);
            // Root-relative paths are obtained by stripping this prefix, which ends in a
            // backslash.
            string submissionUnitRootPath = xmlDirInfo.Parent!.Parent!.FullName + "\\";
            int minLength = StringParse.ToIntOrThrowException(CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter);
            int maxLength = StringParse.ToIntOrThrowException(CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter);
            string studyDataFolder = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;

            DirectoryInfo studyDataDir = new DirectoryInfo(Path.Combine(xmlDirInfo.FullName, studyDataFolder));
            string isContainsStudyDataCheckFlg = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;
            switch (isContainsStudyDataCheckFlg)
            {
                case isNotStudyData:
                    // Entries whose full path contains the study data folder path as a substring
                    // are skipped, including that folder itself.
                    foreach (FileSystemInfo fileSystemInfo in xmlDirInfo.GetFileSystemInfos("*", SearchOption.AllDirectories).Where(row => !row.FullName.Contains(studyDataDir.FullName)))
                    {
                        // E.g. with root C:\su\, the entry C:\su\0000\m\a.xml is measured as
                        // 0000\m\a.xml, which is 12 characters.
                        string path = fileSystemInfo.FullName.Replace(submissionUnitRootPath, string.Empty);
                        if (minLength > path.Length || path.Length > maxLength)
                        {
                            result = false;
                            // The message carries the path and the maximum only.
                            generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), path, maxLength));
                        }
                    }

                    break;
                case isStudyData:
                    // Mode 2 passes when the study data folder is missing; mode 1 does not look at
                    // whether it exists.
                    if (!Directory.Exists(studyDataDir.FullName))
                    {
                        return CreateErrorInfo(result, generateErrorMessageList);
                    }

                    {
                        FileSystemInfo[] fileSystemInfos = studyDataDir.GetFileSystemInfos("*", SearchOption.AllDirectories);
                        for (int index = 0; index < fileSystemInfos.Length; index++)
                        {
                            FileSystemInfo fileSystemInfo = fileSystemInfos[index];
                            // Measured from the XML folder, so it is shorter than the path shown
                            // in the message; e.g. C:\su\0000\m\data\x.pdf measures data\x.pdf, 10
                            // characters, but is reported as 0000\m\data\x.pdf.
                            string path = fileSystemInfo.FullName.Replace(xmlDirInfo.FullName + "\\", string.Empty);
                            if (minLength > path.Length || path.Length > maxLength)
                            {
                                result = false;
                                generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), fileSystemInfo.FullName.Replace(submissionUnitRootPath, string.Empty), maxLength));
                            }
                        }

                        break;
                    }

                default:
                    // Any flag other than 1 or 2 is a configuration error.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            return CreateErrorInfo(result, generateErrorMessageList);
        }
    }
}
