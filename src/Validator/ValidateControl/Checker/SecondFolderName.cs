/*
 * Checks that the numeric name of the current sequence folder is in range, equals the submission
 * serial number, and continues the earlier sequence folders without gaps. The check runs only when
 * DoOuterAPCheck equals DoOuterAp; otherwise it succeeds with no messages. The largest number
 * among the folder names beside the application path is taken as the current number. For serial
 * numbers above 1, that number is combined with the GenponPathList folder names to test for the
 * run 1..n, and either failure adds one message naming it.
 */
using System.Collections.Generic;
using System.Linq;

using lanvaRen.Common.Constants;
using lanvaRen.DB.Extend.Model;
using lanvaRen.Validator.Properties;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.ValidateControl.Util;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    /// <summary>
    /// 第二階層フォルダ名称規則チェック
    /// </summary>
    public class SecondFolderName : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG009";
        /// <summary>
        /// The parsed start and end parameters are compared with this value, and a bound equal to
        /// -1 makes the check fail.
        /// </summary>
        private static readonly int parameterError = -1;
        /// <summary>
        /// 初期化
        /// </summary>
        public SecondFolderName()
            : base()
        {
        }

        /// <summary>
        /// チェックを実行する
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            bool returnFlag = true;
            var msgIds = new List<string>();

            if(this.DoOuterAPCheck == CheckDefine.DoOuterAp)
            {
                if (!(this.CheckRuleInfoDto.CheckRuleParameterDtoList?.Count > 1) ||
                this.CheckRuleInfoDto.CheckRuleParameterDtoList.Any(row => string.IsNullOrEmpty(row.Parameter)))
                {
                    throw new ValidationException(ValidationException.ExceptionType.ParameterError, "パラメータが正しく設定されていません。");
                }

                var start = StringParse.ToIntOrDefault(this.CheckRuleInfoDto.CheckRuleParameterDtoList[0].Parameter);
                var end = StringParse.ToIntOrDefault(this.CheckRuleInfoDto.CheckRuleParameterDtoList[1].Parameter);

                System.IO.DirectoryInfo parent = new System.IO.DirectoryInfo(this.AppliPath);
                foreach (var info in parent.Parent.GetDirectories())
                {
                    this.Logger?.Debug("FullName:" + info.FullName + " Name:" + info.Name);
                }
                // This is the maximum over all sibling folders of the application path, the
                // application path included, so a stray higher-numbered sibling becomes the
                // reported number.
                var secondFolderName = parent.Parent.GetDirectories().Max(row => StringParse.ToIntOrDefault(row.Name));
                this.Logger?.Debug($"secondFolderName:{secondFolderName}");

                // Example: with parameters 1 and 999 and serial number 3, a largest folder name of
                // 3 passes here. A largest name of 4, or a bound of -1, goes to the error branch.
                if (start != parameterError && end != parameterError && start <= secondFolderName && secondFolderName <= end && secondFolderName == this.SubmissionSerialNum)
                {
                    if (this.SubmissionSerialNum > 1)
                    {
                        List<int> SerialNumberList = new List<int>();
                        foreach (string genponPath in GenponPathList)
                        {
                            System.IO.DirectoryInfo sequenceInfo = new System.IO.DirectoryInfo(genponPath);
                            SerialNumberList.Add(StringParse.ToIntOrDefault(sequenceInfo.Name));
                        }
                        SerialNumberList.Add(secondFolderName);
                        SerialNumberList.Sort();
                        // The sorted list must read exactly 1, 2, ..., n. Earlier folders 1 and 2
                        // plus current 3 pass, while 1 and 3 plus current 4 fail at index 1, and a
                        // duplicate list such as 1, 2, 2 fails at index 2; only one message is
                        // added.
                        for (int counter = 0; counter < SerialNumberList.Count; counter++)
                        {
                            if (SerialNumberList[counter] != counter + 1)
                            {
                                this.Logger?.Debug("Error Not Sequential");
                                returnFlag = false;
                                msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), secondFolderName.ToString()));
                                break;
                            }
                        }
                    }
                }
                else
                {
                    this.Logger?.Debug("Error Not Serial Number");
                    returnFlag = false;
                    msgIds.Add(string.Format(Resources.ResourceManager.GetString(msgId), secondFolderName.ToString()));
                }
            }
            return this.CreateErrorInfo(returnFlag, msgIds);
        }
    }
}
