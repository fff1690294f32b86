/*
 * Reports every folder below AppliPath that contains neither files nor subfolders. The search is
 * recursive and does not check AppliPath itself. A folder that holds only an empty folder does not
 * count as empty, so only the innermost empty folder of such a chain is reported.
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using lanvaRen.Validator.Properties;
    using lanvaRen.Validator.ValidateControl.Model;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// フォルダが空でないか検証するクラス
    /// </summary>
    public class EmptyFolder : AbstractCheckRuleBase
    {
        #region フィールド変数

        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG004";
        #endregion フィールド変数

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EmptyFolder()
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
            List<string> msgList = new();

            DirectoryInfo dir = new DirectoryInfo(AppliPath);
            // This prefix is removed from the reported paths, so each message shows the folder
            // relative to the grandparent of AppliPath.
            string eCTDFolderFullName = dir.Parent.Parent.FullName + "\\"; //ECTDフォルダの絶対パス
            foreach (DirectoryInfo folder in dir.GetDirectories("*", SearchOption.AllDirectories))
            {
                // GetFileSystemInfos returns files and directories together, so a length of zero
                // means the folder has no entries of either kind.
                if (folder.GetFileSystemInfos().Length == 0)
                {
                    isValid = false;
                    msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), folder.FullName.Replace(eCTDFolderFullName, string.Empty)));
                }
            }

            return CreateErrorInfo(isValid, msgList);
        }
        #endregion その他メソッド
    }
}
