/*
 * Checks that the folder directly above AppliPath has a name equal to EctdNumber, and reports the
 * actual and the expected name when they differ. The comparison uses string inequality, so it is
 * ordinal and case-sensitive. For example, a parent folder named "E0001" does not match an
 * EctdNumber of "e0001".
 */
namespace lanvaRen.Validator.ValidateControl.Checker
{
    using System.Collections.Generic;
    using System.Text;
    using lanvaRen.Validator.Properties;
    using lanvaRen.Validator.ValidateControl.Model;
    using System.IO;
    using static lanvaRen.Validator.ValidateControl.Util.CheckPreparation;

    /// <summary>
    /// 最初のフォルダ構造を確認するクラス
    /// </summary>
    public class FirstFolderName : AbstractCheckRuleBase
    {
        #region フィールド変数

        /// <summary>
        /// メッセージID
        /// </summary>
        private static readonly string msgId = "C_MSG005";

        #endregion フィールド変数

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirstFolderName()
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

            //実行フォルダの親フォルダ名がeCTD番号と一致しているか見る
            DirectoryInfo dir = new DirectoryInfo(AppliPath);
            // Only the immediate parent is checked, while the other rules strip the grandparent
            // when they build relative paths.
            DirectoryInfo parentDir = dir.Parent;

            if (parentDir.Name != EctdNumber)
            {
                isValid = false;
                msgList.Add(string.Format(Resources.ResourceManager.GetString(msgId), parentDir.Name, EctdNumber));
            }

            return CreateErrorInfo(isValid, msgList);
        }

        #endregion その他メソッド
    }
}
