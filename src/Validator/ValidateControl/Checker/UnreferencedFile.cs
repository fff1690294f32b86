/*
 * Reports files at any depth under the XML folder that no document entry in the last submission
 * unit XML refers to. Parameter 0 lists comma-separated paths, relative to the XML folder, whose
 * files are skipped. The remaining files are compared by full path with each document path
 * resolved against the XML folder. Each unmatched file adds one message giving its path relative
 * to the submission unit root.
 */
using System.Linq;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    using System.Collections.Generic;
    using System.IO;
    using Model;
    using Properties;

    public class UnreferencedFile : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG057";

        // ReSharper disable once InconsistentNaming
        private static readonly char separator = ',';

        public UnreferencedFile()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool result = true;
            List<string> generateErrorMessageList = new List<string>();

            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            string[] excludePathList = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(separator);
            DirectoryInfo xmlDirInfo = new DirectoryInfo(AppliPath);
            string submissionUnitRootPath = xmlDirInfo.Parent!.Parent!.FullName + "\\";
            List<FileInfo> excludeList = new List<FileInfo>();
            foreach (string path in excludePathList)
            {
                // Going through FileInfo turns the combined path into a full path, so it compares
                // with the full paths of the files found on disk.
                excludeList.Add(new FileInfo(Path.Combine(xmlDirInfo.FullName, path)));
            }

            FileInfo[] files = xmlDirInfo.GetFiles("*", SearchOption.AllDirectories);

            List<string> existsFileButNotExistinXml = new List<string>();
            foreach (FileInfo file in files)
            {
                // ループ脱出制御変数
                bool isRegisteredFile = true;

                foreach (FileInfo fileInfo in excludeList)
                {
                    // Matching is by substring of the full path, so excluding a folder such as
                    // util skips every file beneath it.
                    if (file.FullName.Contains(fileInfo.FullName))
                    {
                        isRegisteredFile = false;
                        break;
                    }
                }

                if (isRegisteredFile)
                {
                    existsFileButNotExistinXml.Add(file.FullName);
                }
            }

            // Only the last entry of the submission unit list is used; documents with an empty
            // path are ignored, and each path is resolved the same way as the exclusions.
            List<string> allDocumentsPathInXml = new List<string>(XmlCollectionDto.SubmissionUnitXmlDtoList.Last().DocumentList
                .Where(list => !string.IsNullOrEmpty(list.DocumentPath.DataValue))
                .Select(list => new FileInfo(Path.Combine(xmlDirInfo.FullName, list.DocumentPath.DataValue)).FullName));

            foreach (string targetPath in existsFileButNotExistinXml)
            {
                // The == comparison is ordinal and case-sensitive, so a document path that differs
                // from the file on disk only in letter case leaves that file reported.
                if (!allDocumentsPathInXml.Any(documentPath => documentPath == targetPath))
                {
                    result = false;
                    generateErrorMessageList.Add(string.Format(Resources.ResourceManager.GetString(msgId), targetPath.Replace(submissionUnitRootPath, string.Empty)));
                }
            }

            return CreateErrorInfo(result, generateErrorMessageList);
        }
    }
}
