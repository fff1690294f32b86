/*
 * Scans PDF files under AppliPath, subfolders included, for annotations other than Link and
 * Widget, using Acrobat's COM objects. An optional folder named by the first parameter is excluded
 * from the scan. First CheckCorruptedFileList reports and removes files without a PDF signature.
 * Each remaining file is then opened through AcroPDDoc, with the per-file work run under
 * ExecuteWithRetry. A file gives at most one message: unopenable, disallowed annotation, or
 * scanning past the seconds threshold in the second parameter. Progress goes to ProgressChange,
 * and the check succeeds only when no message was collected.
 */
using Acrobat;
using lanvaRen.Validator.XmlControl.XmlData.Model.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using lanvaRen.Validator.ValidateControl.Model;
using lanvaRen.DB.Extend.Model;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Text;

namespace lanvaRen.Validator.ValidateControl.Checker
{
    public class PdfAnnotation : AbstractCheckRuleBase
    {
        /// <summary>
        /// メッセージ用リソース
        /// </summary>
        private static readonly string msgId = "C_MSG058";
        /// <summary>
        /// Used both for files failing the signature check and for files Acrobat cannot open.
        /// </summary>
        private static readonly string msgId2 = "C_MSG107";
        /// <summary>
        /// Used when scanning a file exceeds the time threshold from the second parameter.
        /// </summary>
        private static readonly string msgId3 = "C_MSG112";

        /// <summary>
        /// ファイル破損判定用正規表現
        /// </summary>
        private static readonly string corruptPattern = "^%PDF-[0-9]+?\\.[0-9]+?";

        public PdfAnnotation()
        {
        }

        /// <summary>
        /// オリジナルPDFチェック。
        /// </summary>
        /// <returns></returns>
        public override ErrorInfoDto Validate()
        {
            // Shared by the corruption pass and the annotation pass, so both kinds of message end
            // up in one result.
            var messageList = new List<string>();

            //対象フォルダ配下すべてのファイルがPDFかチェック
            //パラメーター1：除外対象のフォルダパス
            string exclusionPath = CheckRuleInfoDto.CheckRuleParameterDtoList.Count > 0 ? CheckRuleInfoDto.CheckRuleParameterDtoList[0]?.Parameter : string.Empty;

            // Initialised before the try so that a failure inside it leaves usable defaults.
            string basePath = string.Empty;
            IEnumerable<string> files = Enumerable.Empty<string>();
            // Any exception here is swallowed, leaving files empty and letting the check pass with
            // nothing scanned. The exclusion compares paths with '/' as a plain prefix, so with
            // exclusionPath "util" a folder "utility" is excluded as well. files is a lazy query,
            // so the directory tree is walked again by the corruption pass, by Count() and by the
            // loop.
            try
            {
                // サブディレクトリも探索するため、相対パス生成用のベースパスを生成する
                basePath = new DirectoryInfo(AppliPath).Parent.Parent.FullName + @"\";

                // 除外フォルダの指定があれば除外する
                files = string.IsNullOrEmpty(exclusionPath) ? Directory.EnumerateFiles(AppliPath, "*.pdf", SearchOption.AllDirectories) :
                    Directory.EnumerateFiles(AppliPath, "*.pdf", SearchOption.AllDirectories).Where(path => !path.Replace('\\', '/').StartsWith(Path.Combine(AppliPath, exclusionPath).Replace('\\', '/')));
            }
            catch
            {
            }

            // 破損チェック
            List<string> corruptedList = CheckCorruptedFileList(AppliPath, files, messageList);

            // Like the counter, the total leaves out corrupted files.
            int files_total = files.Count() - corruptedList.Count;
            // Starts at 1 so the first progress call reads as file 1 of files_total.
            int files_count = 1;
            // Files listed in corruptedList were already reported and are not opened by Acrobat.
            foreach (var file in files.Where(target => !corruptedList.Contains(target)))
            {
                // プログレス表示
                ProgressChange?.OnChange(files_total, files_count, string.Format("提出連続番号:{0} PDF注釈チェック:{1}", SubmissionSerialNum, Path.GetFileName(file)) + System.Environment.NewLine + "を実行中です。");
                // Incremented right after reporting, so each file's progress line shows its own
                // position.
                files_count++;

                // Exists skips files that vanished between enumeration and processing without
                // producing a message.
                FileInfo fileinfo = new FileInfo(file);
                if (fileinfo.Exists)
                {
                    Logger?.Info("PDF注釈チェック開始：" + fileinfo.FullName);
                    //ExecuteWithRetryにて関数を実行する
                    string message = ExecuteWithRetry(() => CheckPdfAnnotation(basePath, fileinfo), "PDF注釈チェックに失敗しました");
                    // CheckPdfAnnotation returns null when the file passes, so only problems are
                    // collected.
                    if (message != null)
                    {
                        messageList.Add(message);
                    }

                    Logger?.Info("PDF注釈チェック終了");
                }
            }

            // Success is derived from the message list because both passes may have added to it.
            return CreateErrorInfo(messageList.Count == 0, messageList);
        }

        /// <summary>
        /// 指定したPDFファイルをチェックします。
        /// </summary>
        /// <param name="basePath">ベースパス</param>
        /// <param name="fileinfo">処理したいPDFファイル情報</param>
        /// <returns>配置可能ファイル種別チェックの結果メッセージ</returns>
        private string CheckPdfAnnotation(string basePath, FileInfo fileinfo)
        {
            // Declared outside the try so the finally block can close it on every exit path,
            // including early returns.
            AcroPDDoc pdfDoc = null;
            try
            {
                // Acrobat's document object (its COM class through the interop on Windows).
                pdfDoc = new AcroPDDoc();

                //ログはサブフォルダも対象に行うため提出単位以下のフォルダパスでログ出力
                string targetFileName = fileinfo.FullName.Replace(basePath, string.Empty);

                // A PDF that cannot be opened, such as a password-protected one, is reported as
                // unreadable rather than scanned.
                if (!pdfDoc.Open(fileinfo.FullName))
                {
                    // The finally block still runs, so Close is called even for a document that
                    // failed to open.
                    return string.Format(Properties.Resources.ResourceManager.GetString(msgId2), targetFileName);
                }

                // パラメーターからしきい値を取得
                // パラメーターがない場合や設定値が0の場合はスルー
                // (処理時間：秒)
                int sizeThreshold = CheckRuleInfoDto.CheckRuleParameterDtoList.Count > 1 ? int.Parse(CheckRuleInfoDto.CheckRuleParameterDtoList[1]?.Parameter ?? "0") : 0;

                // しきい値との比較に使用するインスタンスを生成 (単位：秒)
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                // The stopwatch starts after the document opens, so open time is not counted
                // against the threshold.
                sw.Start();

                // Pages are zero-based here; messages and logs add 1 to show human page numbers.
                for (int page = 0; page < pdfDoc.GetNumPages(); page++)
                {
                    // Each page is acquired in turn, and its annotations are visited by index.
                    CAcroPDPage pdPage = (CAcroPDPage)pdfDoc.AcquirePage(page);
                    for (int i = 0; i < pdPage.GetNumAnnots(); i++)
                    {
                        // Despite its name, doc holds a single annotation on the current page.
                        CAcroPDAnnot doc = (CAcroPDAnnot)pdPage.GetAnnot(i);
                        if (doc != null)
                        {
                            string subtype = doc.GetSubtype();
                            // An empty subtype throws; ExecuteWithRetry then reruns the whole file
                            // from the first page, up to ten attempts in all.
                            if (string.IsNullOrEmpty(subtype))
                            {
                                throw new System.Exception("注釈タイプが取得できませんでした。" +
                                                                "[対象ファイル：" + targetFileName + "]" +
                                                                "、[ページ：" + (page + 1) + "]" +
                                                                "、[連番：" + (i + 1) + "]");
                            }
                            // リンクとウィジエット以外チェックエラー
                            if (!(subtype == "Link" || subtype == "Widget"))
                            {
                                // The first disallowed annotation ends the scan of this file, so
                                // later pages are not examined.
                                Logger?.Info("注釈等が含まれるPDFファイルが存在します。" +
                                                                "[対象ファイル：" + targetFileName + "]" +
                                                                "、[ページ：" + (page + 1) + "]" +
                                                                "、[連番：" + (i + 1) + "]" +
                                                                "、[注釈タイプ：" + subtype + "]");
                                // Only the file path appears in the message; page, index and
                                // subtype are written to the log alone.
                                return string.Format(Properties.Resources.ResourceManager.GetString(msgId), targetFileName);
                            }
                            else
                            {
                                // 「ファイルサイズが一定以上」のエラー判定あり&処理時間がしきい値を超過したらエラー
                                if (sizeThreshold > 0)
                                {
                                    // Elapsed time is only checked when a Link or Widget is
                                    // visited. A file with no annotations never trips it, while
                                    // with threshold 30 a Link reached after 31 seconds does. A
                                    // non-numeric second parameter makes int.Parse throw, which
                                    // ExecuteWithRetry handles like any other failure.
                                    if (sw.Elapsed.TotalSeconds > sizeThreshold)
                                    {
                                        return string.Format(Properties.Resources.ResourceManager.GetString(msgId3), targetFileName);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            finally
            {
                // Close runs whether the scan returned a message, returned null or threw.
                if (pdfDoc != null)
                {
                    pdfDoc.Close();
                }
            }

            // Reached only when every page was scanned without a disallowed annotation or timeout.
            return null;
        }

        /// <summary>
        /// PDFファイルの破損チェックを実行する
        /// </summary>
        /// <param name="filePathList"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public List<string> CheckCorruptedFileList(string appliPath, IEnumerable<string> filePathList, List<string> errorMessage)
        {
            // Messages are appended straight to the caller's list, while the returned list lets
            // the caller skip these files.
            List<string> corruptedList = new List<string>();
            foreach (var filePath in filePathList)
            {
                bool isValid = true;

                try
                {
                    // Any exception from opening or reading, such as a locked file, marks the file
                    // corrupted through the catch below.
                    using (BinaryReader br = new BinaryReader(File.OpenRead(filePath)))
                    {
                        // Eight bytes covers a header such as "%PDF-1.7". The regex needs "%PDF-",
                        // one or more digits, a dot and one digit, so at least seven characters.
                        byte[] bytes = new byte[8];

                        // A short file leaves the remaining bytes zero, so a 3-byte file still
                        // fails the regex; a 0-byte file reads nothing and goes to the else
                        // branch.
                        if (br.Read(bytes, 0, 8) > 0)
                        {
                            // PDFファイルのシグネチャチェック
                            if (!Regex.IsMatch(Encoding.GetEncoding("utf-8").GetString(bytes), corruptPattern))
                            {
                                // シグネチャが一致しないファイルはInvalid
                                isValid = false;
                            }

                        }
                        else
                        {
                            // 0バイトのファイルはInvalid
                            isValid = false;
                        }
                    }
                }
                catch
                {
                    // 例外発生はInvalid
                    isValid = false;
                }

                // Each invalid file is both added to the returned list and given exactly one
                // message.
                if (!isValid)
                {
                    corruptedList.Add(filePath);

                    // エラーメッセージ格納
                    string relativePath = GetRelativePath(appliPath, filePath);
                    // An empty result means GetRelativePath failed, so the message falls back to
                    // EctdNumber alone.
                    if (!string.IsNullOrEmpty(relativePath))
                    {
                        errorMessage.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId2), Path.Combine(EctdNumber, relativePath)));
                    }
                    else
                    {
                        // ECTD直下でパス引けない場合
                        errorMessage.Add(string.Format(Properties.Resources.ResourceManager.GetString(msgId2), EctdNumber));
                    }
                }
            }

            // Returned as full paths so the caller can match them against its own enumerated
            // paths.
            return corruptedList;
        }
        /// <summary>
        /// ベースパスに対する相対パスを取得する
        /// </summary>
        /// <param name="basePath"></param>
        /// <param name="comparePath"></param>
        /// <returns></returns>
        private string GetRelativePath(string basePath, string comparePath)
        {
            // Stays empty if either Uri cannot be built, which the caller treats as the fallback
            // case.
            string relativePath = string.Empty;

            try
            {
                // With no trailing separator on basePath, Uri treats its last folder as a file
                // name. Base C:\s\0001 and file C:\s\0001\m1\a.pdf therefore give "0001\m1\a.pdf".
                relativePath = new Uri(basePath).MakeRelativeUri(new Uri(comparePath)).ToString().Replace('/', '\\');
            }
            catch
            {
                //例外キャッチしたら返却なしとする
            }
            // Never null, so the caller only needs the empty check.
            return relativePath;
        }

        //Adobe SDKの不安定な挙動に対応する為に、リトライ制御を行う関数を作成
        private T ExecuteWithRetry<T>(Func<T> function, string errorMessage)
        {
            // Allows ten attempts in a row with no delay between them; any exception counts as a
            // failure.
            int retryClount = 0;
            while (retryClount < 10)
            {
                try
                {
                    // A successful attempt returns immediately, discarding any earlier failures.
                    return function();
                }
                catch (System.Exception ex)
                {
                    // On the tenth failure the last exception is wrapped as the inner exception,
                    // so its cause stays visible.
                    retryClount++;
                    if (retryClount == 10)
                    {
                        throw new System.Exception(errorMessage, ex);
                    }
                }
            }
            // The loop only exits through return or through the throw above; this line satisfies
            // the compiler's need for every path to end.
            throw new System.Exception(errorMessage);
        }
    }
}
