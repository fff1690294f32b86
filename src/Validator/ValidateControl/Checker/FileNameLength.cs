/*
 * Checks that file-name lengths, extension included, lie within configured bounds. The last
 * parameter picks one of two modes. In mode "1", every file under AppliPath outside the study-data
 * folder is checked against a single minimum and maximum. In mode "2", only files inside the
 * study-data folder are checked, with one pair of bounds for a configured list of extensions and
 * another pair for all other files. Each file out of range adds a message giving its relative path
 * and the maximum that applied.
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using lanvaRen.Validator.Properties;
    using lanvaRen.Validator.ValidateControl.Model;
    using lanvaRen.Validator.ValidateControl.Util;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// ファイル名の長さが規定値の範囲内か検証するクラス
    /// </summary>
    public class FileNameLength : AbstractCheckRuleBase
    {
        #region フィールド変数
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG014";

        /// <summary>
        /// 試験データでない
        /// </summary>
        private const string isNotStudyData = "1";

        /// <summary>
        /// 試験データである
        /// </summary>
        private const string isStudyData = "2";
        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileNameLength()
        {
        }

        #endregion 初期化

        #region その他メソッド
        /// <summary>
        /// 検証
        /// </summary>
        /// <returns>検証結果</returns>
        public override ErrorInfoDto Validate()
        {
            bool isValid = true;
            List<string> msgList = new List<string>();

            // At least four parameters, all non-empty, are needed before either mode runs. Mode
            // "2" requires more parameters and checks that separately below.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 3) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // The flag is read from the last parameter rather than a fixed index, so the parameter
            // layout for each mode is fixed by count. Mode "1" uses indexes 0–2 and mode "2" uses
            // indexes 0–5.
            string studyDataflag = CheckRuleInfoDto.CheckRuleParameterDtoList.Last().Parameter;

            DirectoryInfo dir = new DirectoryInfo(AppliPath);
            string eCTDFolderFullName = dir.Parent.Parent.FullName + "\\"; //ECTDフォルダの絶対パス
            int minFileNameLength = 0;
            int maxFileNameLength = 0;
            string studyDataPath = string.Empty;

            switch (studyDataflag)
            {
                case isNotStudyData:
                    minFileNameLength = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.ToIntOrThrowException();
                    maxFileNameLength = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter.ToIntOrThrowException();

                    studyDataPath = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter;
                    DirectoryInfo studyDataDir = new DirectoryInfo(Path.Combine(dir.FullName, studyDataPath));

                    // The exclusion is a substring test on the full path, so any file whose path
                    // contains the study-data folder's full path string is skipped.
                    foreach (FileInfo file in dir.GetFiles("*", SearchOption.AllDirectories).Where(row => !row.FullName.Contains(studyDataDir.FullName)))
                    {
                        // Both bounds are inclusive and the length is counted on the whole name.
                        // For example, with bounds 1 to 64, "report.pdf" has length 10 and passes.
                        if (minFileNameLength > file.Name.Length || file.Name.Length > maxFileNameLength)
                        {
                            isValid = false;
                            msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), file.FullName.Replace(eCTDFolderFullName, string.Empty), maxFileNameLength));
                        }
                    }

                    break;

                case isStudyData:
                    // Mode "2" needs at least seven parameters: an extension list, two pairs of
                    // bounds, the study-data path, and the flag as the last parameter.
                    if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 6))
                    {
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                    }

                    // FileInfo.Extension includes the leading dot, so list entries must be written
                    // like ".pdf,.xml" to match. The comparison is exact and therefore
                    // case-sensitive.
                    string[] reportDataExtension = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter.Split(',');

                    studyDataPath = CheckRuleInfoDto.CheckRuleParameterDtoList[5].Parameter;
                    DirectoryInfo studyDataDirectory = new DirectoryInfo(Path.Combine(dir.FullName, studyDataPath));

                    // If the study-data folder does not exist, mode "2" checks nothing and the
                    // rule passes.
                    if (Directory.Exists(studyDataDirectory.FullName))
                    {
                        foreach (FileInfo file in studyDataDirectory.GetFiles("*", SearchOption.AllDirectories))
                        {
                            if (reportDataExtension.Contains(file.Extension))
                            {
                                // Bounds are chosen for each file. A file whose extension is in
                                // the list uses parameters 1 and 2, and any other file uses
                                // parameters 3 and 4.
                                minFileNameLength = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter.ToIntOrThrowException();
                                maxFileNameLength = CheckRuleInfoDto.CheckRuleParameterDtoList[2].Parameter.ToIntOrThrowException();
                            }
                            else
                            {
                                minFileNameLength = CheckRuleInfoDto.CheckRuleParameterDtoList[3].Parameter.ToIntOrThrowException();
                                maxFileNameLength = CheckRuleInfoDto.CheckRuleParameterDtoList[4].Parameter.ToIntOrThrowException();
                            }

                            if (minFileNameLength > file.Name.Length || file.Name.Length > maxFileNameLength)
                            {
                                isValid = false;
                                msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), file.FullName.Replace(eCTDFolderFullName, string.Empty), maxFileNameLength));
                            }
                        }
                    }

                    break;

                default:
                    // Any flag other than "1" or "2" counts as a configuration error.
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            return CreateErrorInfo(isValid, msgList);
        }
        #endregion その他メソッド
    }
}
