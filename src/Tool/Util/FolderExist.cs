/*
 * Checks and deletes the folder tree of an eCTD submission. CheckFolderExist needs the given
 * folder to exist and to hold at least one subfolder. It also needs non-empty folders named 1, 2
 * and so on, up to the number of subfolders. It returns the first failing message, or leaves
 * ErrorMessage null and returns the highest sequence number. CheckExtensionExist tests one file,
 * and DeleteDirectory removes a tree depth-first, logging failures rather than throwing.
 */
using log4net;
using System;
using System.IO;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// フォルダ存在チェッククラス
    /// </summary>
    public static class FolderExist
    {
        /// <summary>
        /// フォルダ存在チェック
        /// </summary>
        /// <param name="path">フォルダパス</param>
        /// <param name="logger">ロガー</param>
        /// <returns>フォルダチェック結果クラス</returns>
        public static FileCheckResult CheckFolderExist(string path, ILog logger)
        {
            // ログの機能名設定
            log4net.LogicalThreadContext.Properties["Function"] = $"検証ボタンクリック時の入力チェック フォルダ存在チェック";

            if (Directory.Exists(path) == false)
            {
                FileCheckResult rtnResult1 = new FileCheckResult
                {
                    ErrorMessage = Dialog.GetMessage("T_WAR004")//Validationディレクトリが配置されていないため、処理を中断しました。
                };
                logger.Info(rtnResult1);
                return rtnResult1;
            }

            // 受付番号直下のフォルダ存在チェック
            string[] centerFolderName = Directory.GetDirectories(path, "*", System.IO.SearchOption.TopDirectoryOnly);

            if( centerFolderName.Length == 0)
            {
                FileCheckResult rtnResult2 = new FileCheckResult
                {
                    ErrorMessage = Dialog.GetMessage("T_WAR005")//受付番号直下にディレクトリが配置されていないため、処理を中断しました。
                };
                logger.Info(rtnResult2);
                return rtnResult2;
            }

            // 連番フォルダ存在チェック
            FileCheckResult rtnResult = new FileCheckResult();
            // The number of subfolders, whatever their names, sets how many numbered folders must
            // exist. With subfolders 1, 2 and work, folders 1, 2 and 3 are required, so the
            // missing 3 gives T_WAR006.
            for (int i = 0; i < centerFolderName.Length; i++)
            {
                // 存在チェック
                if (Directory.Exists(path + "\\" + (i + 1).ToString()) == false)
                {
                    rtnResult.ErrorMessage = Dialog.GetMessage("T_WAR006");//連番ディレクトリが配置されていないため、処理を中断しました。
                    logger.Info(rtnResult.ErrorMessage);
                    return rtnResult;
                }

                // 配置チェック
                if (IsEmptyDirectory(path + "\\" + (i + 1).ToString()))
                {
                    rtnResult.ErrorMessage = Dialog.GetMessage("T_WAR007");//連番ディレクトリに1ファイルも配置されていないため、処理を中断しました
                    logger.Info(rtnResult.ErrorMessage);
                    return rtnResult;
                }
                else
                {
                    // On success this ends at the count, for example 2 for folders 1 and 2; after
                    // a failure it holds the last good number.
                    rtnResult.LatestSequenceNumber = i + 1;
                }
            }

            // A null ErrorMessage marks success.
            return rtnResult;
        }

        /// <summary>
        /// 拡張子ファイル存在チェック
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="extension">拡張子</param>
        /// <returns>チェック結果</returns>
        public static bool CheckExtensionExist(string path, string extension)
        {
            if (!File.Exists(path))
                return false;
            // The comparison is ordinal and case-sensitive, and GetExtension includes the dot. So
            // extension must be given as .xml, which matches a.xml but not a.XML.
            return Path.GetExtension(path).Equals(extension);
        }

        /// <summary>
        /// 指定ディレクトリ配下にファイルが存在するかチェックする
        /// </summary>
        /// <param name="dir">存在チェック対象となるディレクトリのパス</param>
        /// <returns>戻り値 - 存在チェック結果 (true : 存在しない  false : 存在する)。</returns>
        private static bool IsEmptyDirectory(string dir)
        {
            // A missing folder, or one whose entries cannot be read, counts as not empty.
            if (!Directory.Exists(dir))
            {
                return false;
            }
            try
            {
                // Subfolders count as entries, so a folder holding only an empty subfolder is not
                // empty.
                return Directory.GetFileSystemEntries(dir).Length == 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// フォルダ削除
        /// </summary>
        /// <param name="targetDirectoryPath">フォルダパス</param>
        /// <param name="logger">ロガー</param>
        public static void DeleteDirectory(string targetDirectoryPath, ILog logger)
        {
            try
            {
                if (!Directory.Exists(targetDirectoryPath))
                {
                    return;
                }

                //ディレクトリ以外の全ファイル削除
                string[] filePaths = Directory.GetFiles(targetDirectoryPath);
                foreach (string filePath in filePaths)
                {
                    // Forcing a collection and running pending finalizers releases file handles
                    // still held by unreferenced objects, so the database file can be deleted.
                    if (filePath.Contains(Define.DbName))
                    {
                        //DBファイル関連はロックしているインスタンスを破棄してから削除する
                        System.GC.Collect();
                        System.GC.WaitForPendingFinalizers();
                    }
                    //ファイルの属性を削除
                    File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
                    // The attributes are first reset to Normal, since File.Delete fails on
                    // read-only files.
                    File.Delete(filePath);
                }

                //ディレクトリの中のフォルダを再帰で実行
                string[] directoryPaths = Directory.GetDirectories(targetDirectoryPath);
                foreach (string directoryPath in directoryPaths)
                {
                    // Each subfolder is emptied and removed before its parent, so the
                    // non-recursive Delete below succeeds only once everything inside is gone.
                    DeleteDirectory(directoryPath, logger);
                }

                //空になったディレクトリを削除
                Directory.Delete(targetDirectoryPath, false);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. A failure inside a subfolder is caught there;
                // the parent's Delete then fails on the non-empty folder and is logged too.
                logger.Error($"異常終了しました。: ", ex);
            }
        }

        /// <summary>
        /// フォルダチェック結果クラス
        /// </summary>
        public class FileCheckResult
        {
            /// <summary>
            /// 最新シーケンス番号
            /// </summary>
            public int LatestSequenceNumber { get; set; }

            /// <summary>
            /// エラーメッセージ
            /// </summary>
            public string ErrorMessage { get; set; }
        }
    }
}
