/*
 * Checks that every folder and file at any depth under a study data folder has a name matching a
 * regular expression. The study data folder is located below the XML folder. Parameter 0 holds the
 * pattern and parameter 1 the folder name. Each mismatch adds one message, and a missing folder
 * passes.
 */
using System.Text.RegularExpressions;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DB.Extend.Model;
    using Model;
    using Properties;

    public class FolderFileName : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG011";

        public FolderFileName()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool result = true;

            List<string> generateErrorMessageList = new List<string>();

            // Requires at least two parameters, none of them empty; otherwise the rule
            // configuration itself is invalid, and an exception is thrown instead of a result.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            string filePattern = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            string studyDataFolder = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;

            DirectoryInfo xmlDirInfo = new DirectoryInfo(AppliPath);
            // Taken two levels above the XML folder and stripped from reported paths; e.g. with
            // XML folder C:\su\0000\m, the file C:\su\0000\m\data\f.pdf is reported as
            // 0000\m\data\f.pdf.
            string submissionUnitRootPath = xmlDirInfo.Parent!.Parent!.FullName + "\\";

            DirectoryInfo studyDataDir = new DirectoryInfo(Path.Combine(xmlDirInfo.FullName, studyDataFolder));

            // A study data folder that does not exist is not an error, so the rule passes with no
            // messages.
            if (!Directory.Exists(studyDataDir.FullName))
            {
                return CreateErrorInfo(result, generateErrorMessageList);
            }

            foreach (DirectoryInfo subDir in studyDataDir.GetDirectories("*", SearchOption.AllDirectories))
            {
                // IsMatch finds the pattern anywhere in the name, so the pattern needs its own
                // anchors to constrain the whole name.
                if (!Regex.IsMatch(subDir.Name, filePattern))
                {
                    result = false;
                    generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), subDir.Name, filePattern, subDir.FullName.Replace(submissionUnitRootPath, string.Empty)));
                }
            }

            foreach (FileInfo file in studyDataDir.GetFiles("*", SearchOption.AllDirectories))
            {
                // Files are matched on their name without the extension, while folders are matched
                // on their full name.
                if (!Regex.IsMatch(Path.GetFileNameWithoutExtension(file.FullName), filePattern))
                {
                    result = false;
                    generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), file.Name, filePattern, file.FullName.Replace(submissionUnitRootPath, string.Empty)));
                }
            }

            return CreateErrorInfo(result, generateErrorMessageList);
        }
    }
}
