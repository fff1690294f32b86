/*
 * Flags folder names and file names under AppliPath that contain an ASCII capital letter, leaving
 * out anything inside the study-data folder given by the first parameter. Folders and files are
 * scanned recursively in two separate passes. Each hit adds a message with the offending name and
 * its path relative to the grandparent of AppliPath.
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using lanvaRen.Validator.Properties;
    using lanvaRen.Validator.ValidateControl.Model;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// 大文字が使われていないか検証するクラス
    /// </summary>
    public class FileNameLowerCase : AbstractCheckRuleBase
    {
        #region フィールド変数

        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG013";

        /// <summary>
        /// 使用禁止文字列
        /// </summary>
        private static readonly string ngStringPattern = "[A-Z]";

        #endregion フィールド変数
        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileNameLowerCase()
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

            // At least one parameter is needed, and every parameter must be non-empty.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            string studyDataPath = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            DirectoryInfo studyDataDir = new DirectoryInfo(Path.Combine(AppliPath, studyDataPath));

            DirectoryInfo dir = new DirectoryInfo(AppliPath);
            string eCTDFolderFullName = dir.Parent.Parent.FullName + "\\"; //ECTDフォルダの絶対パス

            // Skipping is a substring test against the study-data folder's full path, so
            // everything below that folder is left out of both passes.
            foreach (DirectoryInfo folder in dir.GetDirectories("*", SearchOption.AllDirectories).Where(row => !row.FullName.Contains(studyDataDir.FullName)))
            {
                if (Regex.IsMatch(folder.Name, ngStringPattern))
                {
                    isValid = false;
                    msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), folder.Name, folder.FullName.Replace(eCTDFolderFullName, string.Empty)));
                }
            }

            foreach (FileInfo file in dir.GetFiles("*", SearchOption.AllDirectories).Where(row => !row.FullName.Contains(studyDataDir.FullName)))
            {
                // Only the part before the last dot is tested, so "data.PDF" passes while
                // "Data.pdf" is reported.
                if (Regex.IsMatch(Path.GetFileNameWithoutExtension(file.FullName), ngStringPattern))
                {
                    isValid = false;
                    msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), file.Name, file.FullName.Replace(eCTDFolderFullName, string.Empty)));
                }
            }

            return CreateErrorInfo(isValid, msgList);
        }
        #endregion その他メソッド
    }
}
