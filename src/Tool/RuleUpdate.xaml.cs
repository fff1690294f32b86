/*
 * Drives the window that replaces the tool's settings data from a zip archive the user chooses.
 * The click handler validates the input, then runs StartRuleUpdate through a progress-bar worker.
 * The worker copies the zip and the live database into a timestamped temp folder and loads each
 * archive entry into the copied database inside one transaction. Only after that succeeds does it
 * copy the database, manual and window-settings file over the live ones. The outcome, held in
 * resultflg and the two group flags that the click handler and the worker share, is then written
 * to the live database, and the update date is re-read from the settings file. Closing asks for
 * confirmation unless the back button was used or a progress bar is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

using lanvaRen.Common;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.Tool.Controllers;
using lanvaRen.Tool.Models;
using lanvaRen.Tool.Models.DbReplace;
using lanvaRen.Tool.Properties;
using lanvaRen.Tool.SubWindow;
using lanvaRen.Tool.Util;
using lanvaRen.Tool.ViewModels;

using log4net;

namespace lanvaRen.Tool
{
    /// <summary>
    /// RuleUpdate.xaml の相互作用ロジック
    /// </summary>
    public partial class RuleUpdate : Window
    {
        /// <summary>
        /// DeclaringType resolves to RuleUpdate because this static initializer runs inside the
        /// type, so log entries carry this class as their logger name.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // 処理結果：1=Ok / 2=Ng
        private string resultflg { get; set; } = Define.RuleUpdateOk;

        /// <summary>
        /// チェックルール更新
        /// </summary>
        private bool ruleUpdateFlg { get; set; }

        /// <summary>
        /// 参照データ更新
        /// </summary>
        private bool csvFlg { get; set; }

        /// <summary>
        /// MainWindow（呼び出しもと）
        /// </summary>
        public MainWindow ParentWindow { get; set; }

        /// <summary>
        /// 子Viewに渡されるデータ
        /// </summary>
        public string UpdateDate { get; set; }

        /// <summary>
        /// 戻るボタンクリック判定
        /// </summary>
        private bool IsBack { get; set; }

        /// <summary>機能ID</summary>
        public static readonly string _functionId = Define.FunctionId.RuleUpdate;

        private static readonly string zip = ".zip";

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="input">入力データ</param>
        public RuleUpdate(UpdateInput input)
        {
            LogController.SetLogLevelFromIniFile(_logger);
            log4net.LogicalThreadContext.Properties["Function"] = $"設定データ更新初期化";
            _logger.Info("start");

            InitializeComponent();
            // Initialize attaches handlers to txtFileName, which exists only after
            // InitializeComponent, so the order matters.
            Initialize(input);
            // Making the application's main window the owner keeps this window above it and closes
            // it together with it.
            Owner = System.Windows.Application.Current.MainWindow;

            _logger.Info("end");
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="input"></param>
        private void Initialize(UpdateInput input)
        {
            vm.UpdateDate = input.ValidationRuleUpdateDate;

            // ファイルドロップ設定
            txtFileName.AddHandler(DragOverEvent, new DragEventHandler(TxtFileName_Drag), true);
            // The handlers are registered with handledEventsToo set to true because a TextBox
            // handles drag and drop itself and would otherwise keep these handlers from seeing the
            // events.
            txtFileName.AddHandler(DropEvent, new DragEventHandler(TxtFileName_Drop), true);

            vm.AssenbriVersion = "eCTD v4検証ツール\u3000Ver." + Assembly.GetExecutingAssembly().GetName().Version.ToString(3) + " - 設定データ更新";
        }

        /// <summary>
        /// マニュアル参照ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOpenManual_Click(object sender, RoutedEventArgs e)
        {
            log4net.LogicalThreadContext.Properties["Function"] = $"マニュアル参照ボタンクリック";
            _logger.Info("start");

            // OpenManual reports failure by returning false, and the warning goes to the message
            // area rather than to a dialog.
            if (!BtnClick.OpenManual())
            {
                vm.Message = string.Format(Dialog.GetMessage("T_WAR002", false));
                vm.Foreground = Define.FontColor.Warning;
                _logger.Warn(vm.Message ?? "");
            }

            _logger.Info("end");
        }

        /// <summary>
        /// 受付番号フォルダ参照ボタン押下時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnEctdReceiptFolderReference_Click(object sender, RoutedEventArgs e)
        {
            log4net.LogicalThreadContext.Properties["Function"] = $"参照ボタンクリック";
            _logger.Info("start");

            var wkstr = Dialog.ShowSelectDialog(false, vm.FileName);
            vm.FileName = wkstr ?? wkstr;
            _logger.Info("end");
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBackWindow_Click(object sender, RoutedEventArgs e)
        {
            log4net.LogicalThreadContext.Properties["Function"] = $"戻るボタンクリック";
            _logger.Info("start");

            // Marks this close as a back-button close, so WindowClosing skips its confirmation and
            // leaves App.IsClosing unset.
            IsBack = true;

            // 閉じる
            Close();

            _logger.Info("end");
        }

        /// <summary>
        /// 設定データ更新ボタン押下時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRuleUpdate_Click(object sender, RoutedEventArgs e)
        {
            log4net.LogicalThreadContext.Properties["Function"] = $"入力データチェック";
            _logger.Info("start");

            // 更新処理前の入力データチェック
            if (!CheckInputData(out string msg))
            {
                // A cancelled confirmation also lands here with msg empty, which clears the
                // message area, and the update never starts.
                vm.Message = msg;
                vm.Foreground = Define.FontColor.Warning;
                return;
            }

            // State is reset on each run because the window can run several updates. The worker
            // and CopyUpdateFile set these fields, and the finally block reads resultflg.
            vm.Message = String.Empty;
            resultflg = Define.RuleUpdateOk;
            ruleUpdateFlg = false;
            csvFlg = false;

            // 設定ファイル更新
            log4net.LogicalThreadContext.Properties["Function"] = $"設定データ更新";
            try
            {
                _logger.Info($"[設定データ更新][{vm.EctdUketukeBango}]start progress");
                // StartRuleUpdate receives this one-item list as p.Parameter, reads the zip path
                // from Parameter[0] and reports progress through p.BackgroundWorker.
                var progressBarViewModel = new ProgressBarViewModel(new List<string>() { vm.FileName }, StartRuleUpdate, null);
                vm.ProgressBar = new ProgressBar("設定データ更新中です。", progressBarViewModel);
                _logger.Info("ProgressBar call");
                // ShowDialog blocks until the progress window closes, so the code below runs after
                // the worker has finished, failed or been cancelled.
                vm.ProgressBar.ShowDialog();

                // StartRuleUpdate rethrows every exception except ToolException, which it absorbs
                // after setting resultflg to Ng and showing the cancel message.
                if (vm.ProgressBar.ErrorFlg)
                {
                    _logger.Error(Dialog.GetMessage("T_ERR004", false));
                    Dialog.ShowErrorDialog("T_ERR004");
                    resultflg = Define.RuleUpdateNg;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex.ToString());
                _logger.Error(Dialog.GetMessage("T_ERR004", false));
                resultflg = Define.RuleUpdateNg;
            }
            finally
            {
                log4net.LogicalThreadContext.Properties["Function"] = $"設定データ更新終了";
                vm.RuleUpdateEndTime = DateTime.Now;
                // Runs on every path, so each attempt is recorded whatever its outcome. It writes
                // to the live database, which by now may already be the newly copied one.
                RegistRuleUpdate(resultflg);
            }

            try
            {
                // Re-reads the date from the window-settings file, which the archive may just have
                // replaced, so the screen and the public UpdateDate show the new value.
                var updatedAt = SettingHelper.GetValidationRuleUpdatedAt(Path.Combine(Define.IniPath, Define.SetWindowName));
                vm.UpdateDate = updatedAt;
                UpdateDate = updatedAt;
                _logger.Info("設定データVersion:" + vm.UpdateDate);
            }
            catch (Exception ex)
            {
                _logger.Error(Dialog.GetMessage("T_ERR002", false, Define.SetWindowName), ex);
                Dialog.ShowErrorDialog("T_ERR002", Define.SetWindowName);
                App.IsClosing = true;
                Application.Current.Shutdown();
            }

            // 日付が空の場合はエラー
            if (vm.UpdateDate == string.Empty)
            {
                // An empty date, like a read failure above, sets App.IsClosing and shuts the
                // application down.
                _logger.Error(Dialog.GetMessage("T_ERR001", false));
                Dialog.ShowErrorDialog("T_ERR001");
                App.IsClosing = true;
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// 設定データ更新前の入力データチェック
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        /// <returns>true:OK/false:NG</returns>
        private bool CheckInputData(out string msg)
        {
            var result = true;
            msg = string.Empty;

            // 更新実行の確認ダイアログを表示する
            var ret = Dialog.ShowOkCancelWindowDialog("T_INF002");

            // The confirmation is asked before the file checks, so the user confirms even when the
            // name is then rejected; a cancel on its own leaves msg empty.
            if (!ret)
            {
                result = false;
            }

            // ファイル壱が入力されていない
            if (string.IsNullOrEmpty(vm.FileName))
            {
                msg = string.Format(Dialog.GetMessage("T_WAR004", false));
                _logger.Warn(msg ?? "");
                result = false;
            }
            else if (!FolderExist.CheckExtensionExist(vm.FileName, zip))
            {
                //zipじゃない
                msg = string.Format(Dialog.GetMessage("T_WAR008", false));
                _logger.Warn(msg ?? "");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 設定データ更新ログ登録
        /// </summary>
        /// <param name="result">更新結果</param>
        private void RegistRuleUpdate(string result)
        {
            // Opens the live database through the connection string in the resources, not the temp
            // copy the worker used.
            using (var DbAccess = new SQLiteDBAccess(Properties.Resources.ResourceManager.GetString("DBConnection_SQLite")))
            {
                DbAccess.Log = _logger.Info;

                //DB更新処理ここから
                try
                {
                    DbAccess.Begin();
                    var db = new LatestRuleDataAccess(DbAccess);

                    db.InsertLatestRuleUpdateDate(vm.RuleUpdateEndTime, result, _functionId);
                    DbAccess.Commit();
                }
                catch (Exception e)
                {
                    // A failed insert is logged and rolled back but not rethrown, so the click
                    // handler carries on to the date check.
                    _logger.Error(Dialog.GetMessage("T_ERR003", false) ?? "", e);
                    DbAccess.Rollback();
                }
                //DB更新処理ここまで
            }
        }

        /// <summary>
        /// 設定ファイル更新
        /// </summary>
        public void StartRuleUpdate(ProgressBarInput p)
        {
            log4net.LogicalThreadContext.Properties["Function"] = $"設定データ更新中";
            _logger.Info("start");

            //zipファイルを取得する
            string filePath = p.Parameter[0];
            // The yyyyMMddHHmmss stamp gives a 14-digit folder name under the relative temp
            // folder, so two runs in the same second would share one folder. The whole temp folder
            // is removed in finally.
            string tempPath = string.Format($"temp\\{DateTime.Now:yyyyMMddHHmmss}");
            string fileName = Path.GetFileName(filePath);

            _logger.Info($"filePath:{filePath} tempPath:{tempPath}");

            try
            {
                //tempフォルダ作成
                Directory.CreateDirectory(tempPath);

                //コピー
                File.Copy(filePath, tempPath + "\\" + fileName, true);
                // The work is done on a copy of the live database, so a failure part-way leaves
                // the live file untouched. The copy also makes the later File.Exists check in
                // CopyUpdateFile true whenever the run gets that far.
                File.Copy(Path.Combine(Define.DbPath, Define.DbName), Path.Combine(tempPath, Define.DbName), true);

                // Progress reads 10 here, moves from 10 to 80 across the archive entries, then
                // reads 80 and 90 before the file swap.
                p.BackgroundWorker.ReportProgress(10, "設定データ更新処理中です。");

                //設定ファイル更新ここから
                using (var archive = ZipFile.OpenRead(tempPath + "\\" + fileName))
                using (var DbAccess = new SQLiteDBAccess(@"Data Source = " + tempPath + "\\" + Define.DbName))
                {
                    DbAccess.Log = _logger.Info;

                    try
                    {
                        // The return value is ignored. A cancel inside returns false without
                        // committing, and the CancellationPending check below turns it into a
                        // ToolException.
                        RegistZipArchive(archive, DbAccess, p.BackgroundWorker, tempPath);
                    }
                    catch (Exception e)
                    {
                        // Rolls back the open transaction on the temp copy and rethrows, so the
                        // outer catch marks the run Ng and the live files are not replaced.
                        _logger.Error(String.Format("DB処理異常終了しました。: {0}", Define.RcDbError), e);
                        DbAccess.Rollback();
                        throw;
                    }
                }

                // Checked after the archive and the temp database are closed, so a cancel skips
                // CopyUpdateFile and the live files stay as they were.
                if (p.BackgroundWorker.CancellationPending)
                {
                    throw new ToolException(ToolException.ExceptionType.Cancel, "中止されました。");
                }

                p.BackgroundWorker.ReportProgress(80, "マスターデータを更新中です。");
                //設定ファイル更新ここまで

                p.BackgroundWorker.ReportProgress(90, "マスターデータを更新中です。");

                //ファイル入替
                CopyUpdateFile(tempPath);
            }
            catch (ToolException ex)
            {
                // A ToolException comes from a cancel or from a failed CopyUpdateFile. It is not
                // rethrown, so resultflg and the message are what record the stop.
                resultflg = Define.RuleUpdateNg;
                _logger.Info("設定データ更新中止しました。", ex);
                vm.Message = string.Format(Dialog.GetMessage("T_INF008", false));
                vm.Foreground = Define.FontColor.Warning;
            }
            catch (Exception ex)
            {
                resultflg = Define.RuleUpdateNg;
                _logger.Error(ex.ToString());
                _logger.Error(Dialog.GetMessage("T_ERR004", false) ?? "");
                vm.Message = string.Format(Dialog.GetMessage("T_ERR004", false));
                vm.Foreground = Define.FontColor.Warning;
                // Other exceptions are rethrown after resultflg and the message are set.
                throw;
            }
            finally
            {
                //tempフォルダを削除
                if (System.IO.Directory.Exists("temp"))
                {
                    // Deletes the entire temp folder, not just this run's subfolder, so leftovers
                    // from earlier runs go too.
                    FolderExist.DeleteDirectory("temp", _logger);
                }
                _logger.Info("end");
            }
        }

        /// <summary>
        /// アーカイブ内のファイルを一時DBへ登録
        /// </summary>
        /// <param name="archive">ZIPファイル</param>
        /// <param name="dbAccess">SQLiteDBAccessクラス</param>
        /// <param name="worker">進捗通知用BackgroundWorker</param>
        /// <param name="tempPath">一時保存場所パス</param>
        private bool RegistZipArchive(ZipArchive archive, SQLiteDBAccess dbAccess, BackgroundWorker worker, string tempPath)
        {
            // The transaction begins here and is committed after the last entry, so all entries
            // land together. An exception leaves it open for the caller's Rollback.
            _logger.Info("start");

            //トランザクション開始
            dbAccess.Begin();
            var count = 0;
            // entryCount counts every entry, folder entries included. When it is zero the loop
            // never runs, so the progress formula never divides by zero.
            var entryCount = archive.Entries.Count;
            // ReplaceDbs maps an entry's file name to the handler that loads it and to that
            // handler's update group.
            DbInsertList dbInsertList = new DbInsertList();

            foreach (var entry in archive.Entries)
            {
                string wkDisplog = string.Empty;

                //キャンセルされた場合
                if (worker.CancellationPending)
                {
                    // Returns without Commit; the caller then sees CancellationPending and throws
                    // its cancel ToolException.
                    return false;
                }

                // Matching is on entry.Name, the bare file name, so the manual is picked up from
                // any folder inside the archive.
                if (entry.Name.Equals(Define.ManualName))
                {
                    wkDisplog = entry.Name;
                    _logger.Info($"マニュアル更新：{wkDisplog}");
                    // ExtractToFile without overwrite throws if the target file exists, so a
                    // second entry with the same file name fails the whole run.
                    entry.ExtractToFile(Path.Combine(tempPath, entry.Name));      // 終了後FileCopyで必ず指定するのでこちら
                }

                //画面設定用ファイルも更新対象
                if (entry.Name.Equals(Define.SetWindowName))
                {
                    wkDisplog = entry.Name;
                    _logger.Info($"setting更新：{wkDisplog}");
                    entry.ExtractToFile(Path.Combine(tempPath, entry.Name));      // 終了後FileCopyで必ず指定するのでこちら
                    // Besides being extracted, the settings file's contents are applied to the
                    // temp database inside the open transaction.
                    var DbReplace = new ReplaceDbBusinessType();
                    DbReplace.UpdateDb(Path.Combine(tempPath, entry.Name), dbAccess, _functionId);
                }

                //DB設定を取得（1クエリ sqliteで一気に置き換える）
                var ReplaceDb = dbInsertList.ReplaceDbs.Where(row => row.FileName.Equals(entry.Name));

                //DB登録
                foreach (var cell in ReplaceDb)
                {
                    wkDisplog = entry.Name;
                    _logger.Info($"DB更新：{wkDisplog}");
                    cell.UpdateDb(entry, dbAccess);
                    // Records which kinds of data were loaded; CopyUpdateFile uses these flags to
                    // pick its success messages.
                    if (cell.DbGroup == Define.RulesGroup)
                    {
                        ruleUpdateFlg = true;
                    }
                    else if (cell.DbGroup == Define.CvGroup)
                    {
                        csvFlg = true;
                    }
                }

                count++;
                // Maps the entries onto 10 to 80. With 7 entries, the third reports 3 * 70 / 7 +
                // 10 = 40 and the last reports 80, since integer division rounds down.
                worker.ReportProgress((count * 70 / entryCount) + 10,
                                        "設定データ更新処理中です。" + Environment.NewLine + wkDisplog);
            }

            //コミットしてトランザクション終了
            dbAccess.Commit();

            _logger.Info("end");

            return true;
        }

        /// <summary>
        /// ウィンドウのドラッグ移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user move the window by dragging it with the left mouse button.
            DragMove();
        }

        /// <summary>
        /// 更新ファイルを所定フォルダにコピーする
        /// </summary>
        /// <param name="tempPath">zipファイルを展開したフォルダ</param>
        private void CopyUpdateFile(string tempPath)
        {
            log4net.LogicalThreadContext.Properties["Function"] = $"更新ファイル入替";
            _logger.Info("start");
            try
            {
                //DBファイル内にマニュアルファイルがあれば更新する
                if (File.Exists(Path.Combine(tempPath, Define.ManualName)))
                {
                    // Each replaced file appends its own line to vm.Message, which the click
                    // handler cleared before the run, so the message lists every part that
                    // changed.
                    File.Copy(Path.Combine(tempPath, Define.ManualName), Path.Combine(Define.ManualPath, Define.ManualName), true);
                    var msg = string.Format(Dialog.GetMessage("T_INF003", false));
                    vm.Message = string.IsNullOrEmpty(vm.Message) ? msg : vm.Message + Environment.NewLine + msg;
                    vm.Foreground = Define.FontColor.Normal;
                }

                //設定ファイル内に画面設定用ファイルがあれば更新する
                if (File.Exists(Path.Combine(tempPath, Define.SetWindowName)))
                {
                    File.Copy(Path.Combine(tempPath, Define.SetWindowName), Path.Combine(Define.IniPath, Define.SetWindowName), true);

                    var msg = string.Format(Dialog.GetMessage("T_INF004", false), Define.SetWindowName);
                    vm.Message = string.IsNullOrEmpty(vm.Message) ? msg : vm.Message + Environment.NewLine + msg;
                    vm.Foreground = Define.FontColor.Normal;
                }

                //DBファイル更新
                if (File.Exists(Path.Combine(tempPath, Define.DbName)))
                {
                    // The temp database is always present at this point, so it is always copied
                    // over the live one; the flags only decide which messages appear.
                    File.Copy(Path.Combine(tempPath, Define.DbName), Path.Combine(Define.DbPath, Define.DbName), true);

                    if (ruleUpdateFlg)
                    {
                        var msg = string.Format(Dialog.GetMessage("T_INF005", false));
                        vm.Message = string.IsNullOrEmpty(vm.Message) ? msg : vm.Message + Environment.NewLine + msg;
                        vm.Foreground = Define.FontColor.Normal;
                    }
                    if (csvFlg)
                    {
                        var msg = string.Format(Dialog.GetMessage("T_INF006", false));
                        vm.Message = string.IsNullOrEmpty(vm.Message) ? msg : vm.Message + Environment.NewLine + msg;
                        vm.Foreground = Define.FontColor.Normal;
                    }
                }

                // An empty message means no rule or code data, manual or settings file was found
                // in the archive, and the run counts as Ng even though the database copy was made.
                if (string.IsNullOrEmpty(vm.Message))
                {
                    resultflg = Define.RuleUpdateNg;
                    vm.Message = string.Format(Dialog.GetMessage("T_WAR009", false));
                    vm.Foreground = Define.FontColor.Warning;
                }

                _logger.Info(vm.Message);
            }
            catch (Exception e)
            {
                _logger.Error(Dialog.GetMessage("T_ERR004", false), e);
                Dialog.ShowErrorDialog("T_ERR004");
                // Any copy failure becomes a cancel ToolException, which StartRuleUpdate handles
                // without rethrowing. Files copied before the failure stay replaced.
                throw new ToolException(ToolException.ExceptionType.Cancel, "更新ファイル入替中止。");
            }
        }

        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A back-button close skips every check, a running progress bar blocks closing
            // outright, and otherwise the user must confirm; only a confirmed close sets
            // App.IsClosing.
            if (IsBack)
            {
                return;
            }
            else if (vm.ProgressBar?.IsActive ?? false)
            {
                e.Cancel = true;
                return;
            }
            else if (!Dialog.ShowOkCancelWindowDialog("T_INF010"))
            {
                e.Cancel = true;
                return;
            }

            App.IsClosing = true;
        }

        private void TxtFileName_Drag(Object obj, DragEventArgs e)
        {
            // Accepts only file-drop data, and leaving Handled false lets other handlers still see
            // the event.
            e.Effects = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.All : DragDropEffects.None;
            e.Handled = false;
        }

        private void TxtFileName_Drop(Object obj, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                this.txtFileName.Text = string.Empty;
                // Only the first of several dropped files is used, and its zip extension is not
                // checked until the update button is clicked.
                var fname = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
                //appendされると困るので表示と内部データ設定は別にします
                this.txtFileName.Text = fname;
                vm.FileName = fname;
            }
        }
    }
}
