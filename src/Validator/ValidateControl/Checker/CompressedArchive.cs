/*
 * Reports every file under AppliPath, subfolders included, whose extension appears in the
 * comma-separated list given as the first rule parameter. Extensions are compared exactly as
 * FileInfo.Extension returns them, with the leading dot and original case, so entries must look
 * like ".zip". Each message gives the file name and its path relative to the folder two levels
 * above AppliPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;
using lanvaRen.DB.Extend.Model;
using System.IO;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 圧縮ファイルチェック
    /// </summary>
    public class CompressedArchive : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージ用リソース
        /// </summary>
        private static readonly string msgId = "C_MSG016";
        /// <summary>
        /// Entries are not trimmed after splitting, so ".zip, .lzh" yields " .lzh", which never
        /// equals an Extension value.
        /// </summary>
        private static readonly char separator = ',';

        public CompressedArchive() { }

        /// <summary>
        /// 圧縮ファイルチェック。
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {

            //チェック結果
            bool isSuccess = true;

            // 結果メッセージ格納
            List<string> messageList = new List<string>();

            //パラメータが設定されていない場合は、「パラメータが正しく設定されていません。」実行時エラー
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 0))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            //第1引数
            string suffixesStr = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter;

            //空文字列の場合は、「パラメータが正しく設定されていません。」実行時エラー
            if (string.IsNullOrEmpty(suffixesStr))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            // Empty entries from doubled commas are harmless, since Extension is "" only for files
            // without an extension.
            string[] suffixes = suffixesStr.Split(separator);

            DirectoryInfo di = new DirectoryInfo(AppliPath);

            // The trailing backslash makes the Replace below drop the separator too, leaving a
            // path like "0001\m1\a.zip".
            string basePath = di.Parent.Parent.FullName + @"\";

            //フォルダ配下の検証
            foreach (FileInfo fi in di.GetFiles("*", System.IO.SearchOption.AllDirectories))
            {
                //圧縮ファイル拡張子に該当する場合は、リソースメッセージを格納する。
                if (suffixes.Contains(fi.Extension))
                {
                    // Every matching file is reported; the loop does not stop at the first hit.
                    isSuccess = false;
                    messageList.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId), fi.Name, fi.FullName.Replace(basePath, string.Empty)));
                }
            }

            // Success only when no file matched any listed extension.
            return CreateErrorInfo(isSuccess, messageList);
        }

    }
}
