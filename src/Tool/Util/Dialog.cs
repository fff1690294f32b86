/*
 * Wraps a Windows API Code Pack open dialog and WPF message boxes. Every message box text is built
 * by GetMessage, which puts the message code in 【】 brackets and then appends the resource text
 * looked up by that code. The Show*Dialog methods return true only when the box reports OK.
 * Callers pass resource codes such as T_ERR007, which must exist in Resources.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using lanvaRen.Tool.Properties;
using System;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// ダイアログ
    /// </summary>
    public class Dialog
    {
        /// <summary>
        /// ダイアログ
        /// </summary>
        /// <param name="folderFlg">フォルダ取得の場合はtrue</param>
        /// <param name="path">ダイアログ起動時に表示するパス</param>
        /// <returns></returns>
        public static string ShowSelectDialog(bool folderFlg, string path)
        {
            // IsFolderPicker switches between folder and file selection. A null or empty path
            // opens at the application base directory with its trailing backslash removed.
            var dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = folderFlg;

            // タイトルをフォルダとファイルで分ける
            dialog.Title = folderFlg ? "フォルダを選択してください。" : "ファイルを選択してください。";

            // 入力されたパスが存在していない場合、カレントフォルダを取得する
            dialog.InitialDirectory = string.IsNullOrEmpty(path) ? @System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd(@"\".ToCharArray()) : path;

            // FileName is read inside the using block, before the dialog is disposed.
            using (dialog)
            {
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    return dialog.FileName;
                }
            }
            // Cancel or closing the dialog gives an empty string, which callers can test for.
            return string.Empty;
        }

        /// <summary>
        /// OKキャンセル用ポップアップ
        /// </summary>
        /// <param name="code">メッセージコード</param>
        /// <returns></returns>
        public static bool ShowOkCancelWindowDialog(string code)
        {
            // The code and the resource text appear on separate lines, and only an OK click
            // returns true.
            return System.Windows.MessageBox.Show(GetMessage(code, true), Define.MessageBoxTitle, System.Windows.MessageBoxButton.OKCancel,
                                     System.Windows.MessageBoxImage.Information) == System.Windows.MessageBoxResult.OK;
        }

        /// <summary>
        /// 警告メッセージポップアップ
        /// </summary>
        /// <param name="code">メッセージコード</param>
        /// <returns></returns>
        public static bool ShowWarnDialog(string code)
        {
            // A single OK button is offered, and the return value compares the box's result
            // against OK.
            return System.Windows.MessageBox.Show(GetMessage(code, true), Define.MessageBoxTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.OK;
        }

        /// <summary>
        /// エラーメッセージポップアップ
        /// </summary>
        /// <param name="code">メッセージコード</param>
        /// <returns></returns>
        public static bool ShowErrorDialog(string code)
        {
            // Calls with only a code resolve to this overload. The single-argument call matches it
            // without expanding a params array, so it is chosen over the params overload.
            return System.Windows.MessageBox.Show(GetMessage(code, true), Define.MessageBoxTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error) == System.Windows.MessageBoxResult.OK;
        }

        /// <summary>
        /// エラーメッセージポップアップ：引数付き
        /// </summary>
        /// <param name="code">メッセージコード</param>
        /// <param name="parameters">ダイアログの中で使用する引数</param>
        /// <returns></returns>
        public static bool ShowErrorDialog(string code, params string[] parameters)
        {
            // The parameters fill the placeholders in the resource text through the formatting
            // overload of GetMessage.
            return System.Windows.MessageBox.Show(GetMessage(code, true, parameters), Define.MessageBoxTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error) == System.Windows.MessageBoxResult.OK;
        }

        /// <summary>
        /// メッセージ文言生成
        /// </summary>
        /// <param name="code">メッセージコード</param>
        /// <param name="newLine">コードの後で改行する場合はtrue</param>
        /// <returns></returns>
        public static string GetMessage(string code, bool newLine = false)
        {
            // Two-argument calls resolve here rather than to the params overload. Example:
            // GetMessage("T_ERR007") yields "【T_ERR007】" followed directly by the resource text,
            // while newLine true puts Environment.NewLine between them. An unknown code returns
            // null from GetString, and concatenation turns that null into nothing, leaving only
            // the bracketed code.
            return "【" + code + "】" + (newLine ? Environment.NewLine : "") + Properties.Resources.ResourceManager.GetString(code);
        }

        /// <summary>
        /// メッセージ文言生成：メッセージ文言内に引数があるものに対して利用
        /// </summary>
        /// <param name="code">メッセージコード</param>
        /// <param name="newLine">コードの後で改行する場合はtrue</param>
        /// <param name="parameters">ダイアログの中で使用する引数</param>
        /// <returns></returns>
        public static string GetMessage(string code, bool newLine = false, params string[] parameters)
        {
            // The string[] is passed to string.Format as its argument array, so "{0}" takes
            // parameters[0], and so on. Unlike the overload above, a code with no resource gives
            // string.Format a null format, which throws ArgumentNullException.
            return "【" + code + "】" + (newLine ? Environment.NewLine : "") + string.Format(Resources.ResourceManager.GetString(code), parameters);
        }
    }
}
