/*
 * Checks whether Acrobat is installed by opening its App Paths key under HKEY_LOCAL_MACHINE
 * read-only, and whether the file major version of the executable named in the key's default value
 * is at least AcrobatApplicationVersion. Check returns an AcrobatCheckResult in every outcome
 * rather than throwing for the handled cases, so callers only need to test ErrorMessage. The error
 * text comes from Dialog.GetMessage without a line break after the code: T_ERR006 covers a missing
 * key or a missing file, and T_ERR007 covers an empty path or a version that is too old.
 */
using System.Diagnostics;
using Microsoft.Win32;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// Application周りのチェック
    /// </summary>
    public static class ApplicationCheck
    {
        #region フィールド変数
        /// <summary>
        /// Acrobatのアプリケーションが保存されているレジストリのパス
        /// </summary>
        public static readonly string AcrobatApplicationPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Acrobat.exe";

        /// <summary>
        /// Acrobatの検証対象アプリケーションバージョン
        /// </summary>
        public static readonly int AcrobatApplicationVersion = 17;
        #endregion

        #region 内部クラス
        /// <summary>
        /// Acrobatアプリケーションチェックの結果
        /// </summary>
        public class AcrobatCheckResult
        {
            /// <summary>
            /// エラーメッセージ
            /// </summary>
            public string ErrorMessage { get; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="errorMessage">エラーメッセージ</param>
            public AcrobatCheckResult(string errorMessage)
            {
                // A null ErrorMessage means the check passed. The parameterless constructor chains
                // here with null for that reason.
                ErrorMessage = errorMessage;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public AcrobatCheckResult() : this(null)
            {
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// Acrobatの対象バージョンチェック
        /// </summary>
        /// <returns>チェック結果</returns>
        public static AcrobatCheckResult Check()
        {
            // Only FileNotFoundException is caught. GetVersionInfo raises it when the registered
            // path names no file, and it is reported with T_ERR006 like a missing key. Any other
            // exception reaches the caller.
            try
            {
                // Acrobatのインストール先とバージョン取得
                RegistryKey key = Registry.LocalMachine.OpenSubKey(AcrobatApplicationPath, false);

                // インストールされているか
                if (key != null)
                {
                    // インストール先が存在するか
                    if (key.GetValue("") == null)
                    {
                        // The key exists but holds no default value, so there is no executable
                        // path to inspect. This reuses the same code, T_ERR007, as the too-old
                        // case.
                        return new AcrobatCheckResult(Dialog.GetMessage("T_ERR007", false));
                    }

                    // 対象バージョン未満の場合はNG
                    if (CompareMajorPartVersion(FileVersionInfo.GetVersionInfo((string)key.GetValue("")).FileMajorPart, AcrobatApplicationVersion) < 0)
                    {
                        // Example: an executable whose FileMajorPart is 15 gives 15 - 17 = -2,
                        // which is below zero, so T_ERR007 is returned. Major parts of 17 or
                        // higher fall through to success.
                        return new AcrobatCheckResult(Dialog.GetMessage("T_ERR007", false));
                    }

                    // 正常終了
                    return new AcrobatCheckResult();
                }

                // レジストリが存在しないためエラー
                return new AcrobatCheckResult(Dialog.GetMessage("T_ERR006", false));
            }
            catch (System.IO.FileNotFoundException)
            {
                // ファイルが見つからなかったのでエラー
                return new AcrobatCheckResult(Dialog.GetMessage("T_ERR006", false));
            }
        }

        /// <summary>
        /// メジャーバージョンの比較
        /// </summary>
        /// <param name="target">対象のバージョン</param>
        /// <param name="current">現在のバージョン</param>
        /// <returns>判定結果</returns>
        public static int CompareMajorPartVersion(this int target, int current)
        {
            // Plain subtraction: positive when target is newer, zero when equal, negative when
            // older. Being an extension method, it can also be called as
            // majorPart.CompareMajorPartVersion(17).
            return target - current;
        }
        #endregion
    }
}
