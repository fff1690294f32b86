/*
 * Opens the manual file, found under the application's base directory at Define.ManualPath and
 * Define.ManualName, by starting a process for it. The method returns false without starting
 * anything when the file does not exist.
 */
using System.Diagnostics;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// ボタンクリック関連
    /// </summary>
    public class BtnClick
    {
        /// <summary>
        /// 取扱説明書を開く
        /// </summary>
        /// <returns></returns>
        public static bool OpenManual()
        {
            // Stays true unless the existence check fails, so a caller can show its own message on
            // false.
            bool result = true;
            // The trailing backslash is trimmed from BaseDirectory before Path.Combine joins the
            // manual's relative path.
            ProcessStartInfo pi = new ProcessStartInfo();

            // ファイルパスを指定
            pi.FileName = System.IO.Path.Combine(@System.AppDomain.CurrentDomain.BaseDirectory.TrimEnd(@"\".ToCharArray()), System.IO.Path.Combine(Define.ManualPath, Define.ManualName));

            // ファイルの存在チェック
            if (System.IO.File.Exists(pi.FileName))
            {
                // ファイルを開く
                using (System.Diagnostics.Process.Start(pi))
                {
                }
            }
            else
            {
                result = false;
            }

            return result;
        }
    }
}
