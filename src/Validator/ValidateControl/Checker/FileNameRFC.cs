/*
 * Checks that every folder name, and every file name without its extension, under AppliPath is
 * made only of ASCII letters, digits and a configured set of allowed symbols. Anything inside the
 * study-data folder is skipped. Validate builds one character-class regex from the first parameter
 * and applies it in two recursive passes, first to folders and then to files. Each name that fails
 * adds a message listing the name, the allowed symbols and its relative path.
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
    /// 使用文字にRFCが定義するURIの予約語が使用されていないか検証するクラス
    /// </summary>
    public class FileNameRFC : AbstractCheckRuleBase
    {
        #region フィールド変数
        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG012";
        #endregion フィールド変数
        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileNameRFC()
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
            // Exactly two parameters are read, but at least two are required and every parameter
            // must be non-empty.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            string allowedSymbols = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;
            string studyDataPath = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter; // 試験データフォルダ

            // Regex.Escape does not escape "-" or "]", which have special meaning inside a
            // character class, so those two are escaped by hand below. For example, "-_" becomes
            // "\-_", which gives the pattern ^[\-_a-zA-Z0-9]+$.
            string reservedWords = Regex.Escape(allowedSymbols);
            if (reservedWords.Contains("-"))
            {
                reservedWords = reservedWords.Replace("-", @"\-");
            }

            if (reservedWords.Contains("]"))
            {
                reservedWords = reservedWords.Replace("]", @"\]");
            }

            // The + and the anchors require the whole name to be made of allowed characters. With
            // "-_" allowed, "my-file" passes and "my.file" fails.
            string rfcRegex = "^[" + reservedWords + @"a-zA-Z0-9]+$";
            DirectoryInfo dir = new DirectoryInfo(AppliPath);
            string eCTDFolderFullName = dir.Parent.Parent.FullName + "\\"; //ECTDフォルダの絶対パス

            DirectoryInfo studyDataDir = new DirectoryInfo(Path.Combine(dir.FullName, studyDataPath));

            foreach (DirectoryInfo folder in dir.GetDirectories("*", SearchOption.AllDirectories).Where(row => !row.FullName.Contains(studyDataDir.FullName)))
            {
                if (!Regex.IsMatch(folder.Name, rfcRegex))
                {
                    isValid = false;
                    msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), folder.Name, allowedSymbols, folder.FullName.Replace(eCTDFolderFullName, string.Empty)));
                }
            }

            foreach (FileInfo file in dir.GetFiles("*", SearchOption.AllDirectories).Where(row => !row.FullName.Contains(studyDataDir.FullName)))
            {
                // Because the extension is removed first, its dot is never tested, but any other
                // dot in the name has to be in the allowed set.
                if (!Regex.IsMatch(Path.GetFileNameWithoutExtension(file.FullName), rfcRegex))
                {
                    isValid = false;
                    msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), file.Name, allowedSymbols, file.FullName.Replace(eCTDFolderFullName, string.Empty)));
                }
            }

            return CreateErrorInfo(isValid, msgList);
        }
        #endregion その他メソッド
    }
}
