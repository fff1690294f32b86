/*
 * Shows the stored validation results for one eCTD reception number and sequence number. The
 * constructor copies the fields of a ResultInput into the view model vm, sets the initial message
 * and title, and loads the result rows from the SQLite result database through
 * KenshoKekkaDataAccess. Button handlers open the manual, close the window after confirmation, can
 * flag the whole application to close, and open the result folder in the shell. Each handler first
 * names its function in log4net's logical thread context, so its start and end log lines can be
 * told apart.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.Tool.Controllers;
using lanvaRen.Tool.Models;
using lanvaRen.Tool.Util;
using lanvaRen.Tool.ViewModels;
using log4net;
using LogicalThreadContext = log4net.LogicalThreadContext;

namespace lanvaRen.Tool
{
    /// <summary>
    /// ValidationResult.xaml の相互作用ロジック
    /// </summary>
    public partial class ValidationResult : Window
    {
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public MainWindow ParentWindow {  get; set; }
        /// <summary>
        /// Directory.Exists returns false for the empty default, so the report button falls back to
        /// Define.ResultPath until a caller sets a folder.
        /// </summary>
        public string ValidationResultFolderPath {  get; set; } = String.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ValidationResult(ResultInput input)
        {
            //ログレベル設定
            LogController.SetLogLevelFromIniFile(_logger);

            LogicalThreadContext.Properties["Function"] = "結果画面初期化";
            _logger.Info("start");

            InitializeComponent();

            Initialize(input);

            // The owner is the application's main window, and BtnCloseWindow_Click checks for an
            // owner to decide whether to flag the whole app for closing.
            Owner = Application.Current.MainWindow;

            _logger.Info("end");
        }

        /// <summary>
        /// ウィンドウの初期化処理
        /// </summary>
        private void Initialize(ResultInput input)
        {
            // The reception number and sequence copied here also key the database query below.
            vm.EctdUketsukeBango = input.EctdUketsukeBango;
            vm.Renban = input.Renban;

            vm.GyomuShubetu = input.GyomuShubetu;
            vm.ApplicationDate = input.ApplicationDateDisplay;
            // The mode and PDF-check inputs are turned into display names through Define.
            vm.KenshoMode = Define.GetKenshoModeName(input.KenshoMode);
            vm.DoPdfCheck = Define.GetPdfCheckName(input.DoPdfCheck);

            //初期表示
            vm.Message = Dialog.GetMessage("T_INF011");
            vm.Foreground = Define.FontColor.Normal;
            //Window
            vm.AssenbriVersion = "eCTD v4検証ツール　Ver." + Assembly.GetExecutingAssembly().GetName().Version.ToString(3) + " - 検証結果";

            // 検証結果DBよりデータ取得
            try
            {
                // On a database failure, the error is logged with the exception and a dialog is
                // shown, but the window is still constructed with ResultList left as it was.
                vm.ResultList = SelectKenshoKekka(vm.EctdUketsukeBango, vm.Renban);
            }
            catch (Exception e)
            {
                // The ?? "" keeps the log call working when no message text is found for the key.
                _logger.Error((Dialog.GetMessage("T_ERR003") ?? ""), e);
                Dialog.ShowErrorDialog("T_ERR003");
            }
        }

        /// <summary>
        /// 検証結果DB取得
        /// </summary>
        /// <param name="ectdNumber">eCTD受付番号</param>
        /// <param name="sequence">連番</param>
        /// <returns>検証結果リスト</returns>
        private ObservableCollection<VerficationResult> SelectKenshoKekka(string ectdNumber, int sequence)
        {
            // The ObservableCollection constructor enumerates the query result inside the using
            // block, so all rows are read before the SQLite connection is disposed. The DB layer's
            // log output goes to this class's Info logger.
            using (SQLiteDBAccess dbAccess = new SQLiteDBAccess(Properties.Resources.DBConnection_SQLite))
            {
                dbAccess.Log = new Action<string>(_logger.Info);
                var dataAccess = new KenshoKekkaDataAccess(dbAccess);

                return new ObservableCollection<VerficationResult>(dataAccess.SelectValidationResult(ectdNumber, sequence));
            }
        }

        /// <summary>
        /// マニュアル参照ボタンクリック処理
        /// </summary>
        private void BtnOpenManual_Click(object sender, RoutedEventArgs e)
        {
            LogicalThreadContext.Properties["Function"] = "マニュアル参照ボタンクリック";
            _logger.Info("start");

            // When the manual cannot be opened, the status line turns to the warning colour and
            // the same text is logged as a warning.
            if (!BtnClick.OpenManual())
            {
                vm.Message = string.Format(Dialog.GetMessage("T_WAR002"));
                vm.Foreground = Define.FontColor.Warning;
                _logger.Warn($"{vm.Message}");
            }

            _logger.Info("end");
        }

        /// <summary>
        /// 戻るボタン押下処理
        /// </summary>
        private void BtnBackWindow_Click(object sender, RoutedEventArgs e)
        {
            LogicalThreadContext.Properties["Function"] = "戻るボタンクリック";
            _logger.Info("start");

            // 戻る確認ダイアログ
            if (Dialog.ShowOkCancelWindowDialog("T_INF007"))
            {
                // The window closes only after the user confirms; cancelling leaves it open.
                Close();
            }

            _logger.Info("end");
        }

        /// <summary>
        /// 閉じるボタン押下処理
        /// </summary>
        private void BtnCloseWindow_Click(object sender, RoutedEventArgs e)
        {
            LogicalThreadContext.Properties["Function"] = "閉じるクリック";
            _logger.Info("start");

            // 閉じる確認ダイアログ
            if (Dialog.ShowOkCancelWindowDialog("T_INF010"))
            {
                // Closes this window, then, when there is an owner, sets the application-wide
                // IsClosing flag, so the owner closes itself once this dialog returns.
                var owner = Owner;
                Close();
                if (owner != null)
                {
                    //メインウィンドウを閉じる
                    App.IsClosing = true;
                }
            }

            _logger.Info("end");
        }

        private void BtnShowResultReport_Click(object sender, RoutedEventArgs e)
        {
            LogicalThreadContext.Properties["Function"] = "結果レポートクリック";
            _logger.Info("start");

            // A base directory ending in a backslash, such as C:\App\, becomes C:\App before it is
            // combined with the folder path.
            var currentPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');

            if (Directory.Exists(ValidationResultFolderPath))
            {
                // Path.Combine returns ValidationResultFolderPath unchanged when it is rooted,
                // while a relative path is placed under the application directory; Process.Start
                // then opens the folder.
                System.Diagnostics.Process.Start(Path.Combine(currentPath, ValidationResultFolderPath));
            }
            else
            {
                if (!Directory.Exists(Define.ResultPath))
                {
                    // The default result folder is created on first use, so there is always a
                    // folder to open.
                    Directory.CreateDirectory(Define.ResultPath);
                }
                System.Diagnostics.Process.Start(Path.Combine(currentPath, Define.ResultPath));
            }

            _logger.Info("end");
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this event guarantees, so the window
            // can be moved by dragging anywhere on it.
            DragMove();
        }
    }

}
