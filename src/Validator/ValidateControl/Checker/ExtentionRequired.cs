/*
 * Flags every file under the application folder, at any depth, whose name contains more than one
 * period. Each message reports the name and the path relative to the folder two levels above
 * AppliPath.
 */
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.Validator.Properties;
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class ExtentionRequired : AbstractCheckRuleBase
    {
        private static readonly string msgId = "C_MSG017";

        private static readonly char period = '.';

        public ExtentionRequired()
        {
        }

        public override ErrorInfoDto Validate()
        {
            bool validateResult = true;
            var validationMsgList = new List<string>();
            var appliDir = new DirectoryInfo(AppliPath);
            // Removed from full paths so that messages show relative paths.
            var inputDataDir = appliDir.Parent.Parent.FullName + @"\";
            foreach (var file in appliDir.GetFiles("*", SearchOption.AllDirectories))
            {
                // 該当文字数を算出
                if (file.Name.Count(c => c == period) > 1)
                {
                    // "a.b.pdf" has two periods and is reported, while "a.pdf" and a name with no
                    // period pass.
                    validateResult = false;
                    validationMsgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), file.Name, file.FullName.Replace(inputDataDir, string.Empty)));
                }
            }

            return CreateErrorInfo(validateResult, validationMsgList);
        }
    }
}
