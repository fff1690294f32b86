/*
 * Compares the checksum of one file with a checksum value stored in a text file, where both paths
 * come from the rule parameters and are resolved against AppliPath. Validate checks the parameters
 * first, stops early with a failure when the checksum text file is absent, then reads the stored
 * value, builds a fresh Checksum from the target file and compares the two with IsMatch. Both the
 * missing-file case and a mismatch add the same message, which has no format arguments.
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
    /// 提出単位のチェックサム値が一致しているか検証するクラス
    /// </summary>
    public class ChecksumSubmissionUnit : AbstractCheckRuleBase
    {
        #region フィールド変数

        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG104";
        #endregion フィールド変数

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChecksumSubmissionUnit()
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

            // At least two parameters are needed, and every one of them, not only the first two,
            // must be non-empty; otherwise the rule throws instead of returning a result.
            if (!(CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) || CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
            {
                throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
            }

            string validatedFilePath = CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter; //　検証対象のパス
            string checksumFilePath = CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter;  //　チェックサムのファイルのパス

            // Path.Combine returns the second path unchanged when that path is absolute, so either
            // parameter may also be given as an absolute path.
            string checksumFileFullName = Path.Combine(AppliPath, checksumFilePath);
            if (!File.Exists(checksumFileFullName))
            {
                // The log names the file as it was configured, while the user message stays
                // generic.
                Logger.ErrorFormat("{0}が存在しません。", checksumFilePath);
                msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId)));
                isValid = false;
                // Returns here, so the target file is never hashed when there is no stored value
                // to compare with.
                return CreateErrorInfo(isValid, msgList);
            }

            string checksumFileString;

            using (StreamReader streamReader = new StreamReader(checksumFileFullName))
            {
                // Only trailing CR and LF characters are removed, so a value written with a final
                // newline still compares equal. Leading whitespace and trailing spaces are kept.
                checksumFileString = streamReader.ReadToEnd().TrimEnd('\r', '\n'); // テキストファイルに書かれているチェックサム値
            }

            Checksum beforeChecksum = new Checksum(checksumFileString);

            {
                // The braces around this block only limit scope, and both paths through it end in
                // a return.
                Checksum validatedChecksum = Checksum.CreateFromFile(Path.Combine(AppliPath, validatedFilePath));

                if (!beforeChecksum.IsMatch(validatedChecksum))
                {
                    msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId)));
                    isValid = false;
                }

                return CreateErrorInfo(isValid, msgList);
            }
        }
        #endregion その他メソッド
    }
}
