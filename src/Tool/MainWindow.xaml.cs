/*
 * Main window of the validation tool, covering startup, the validate and settings-update buttons,
 * and closing. The constructor reads the business types and rule-update year from an ini file and
 * loads display labels from SQLite. Any failure there closes the window. The validate button runs
 * input checks and then opens a modal progress dialog whose work delegate is StartValidate.
 * StartValidate calls the validation library once per sequence number, then writes one execution
 * row and one result row per sequence in a single SQLite transaction. All screen state is shared
 * through vm, and App.IsClosing decides whether each handler's finally block closes the window or
 * shows it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using lanvaRen.Tool.Controllers;
using lanvaRen.Tool.Models;
using lanvaRen.Tool.Util;
using log4net;
using lanvaRen.DB.BaseDAO.DB;
using lanvaRen.Tool.ViewModels;
using lanvaRen.DB.DAO;
using lanvaRen.DB.Model;
using lanvaRen.Validator.Control.DataAccess;
using Constants = lanvaRen.Common.Constants;
using System.Reflection;
using System.Linq;
using log4net.Appender;
using System.Data.SqlClient;
using lanvaRen.DB.Extend.Model;
using System.Data;

namespace lanvaRen.Tool
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 定数
        /// <summary>ログ</summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>機能ID</summary>
        private static readonly string _functionId = Define.FunctionId.MainWindow;

        /// <summary>検証入力チェック結果</summary>
        private class VerificationInputCheckResult
        {
            /// <summary>エラーメッセージ</summary>
            public string ErrorMessage { get; set; }

            /// <summary>提出連続番号</summary>
            public int SequenceNumber { get; set; }
        }

        /// <summary>メイン画面例外クラス</summary>
        private class MainWindowException : Exception
        {
            /// <summary>メッセージId</summary>
            public string ErrorMesageId { get; }

            /// <summary>可変部に挿入するパラメータ</summary>
            public string[] ErrorParameters { get; } = new string[] { };

            /// <summary>
            /// Used for checks that fail without an underlying exception, such as an empty
            /// business-type list. With params, omitted arguments give an empty array, so
            /// ErrorParameters is not null.
            /// </summary>
            public MainWindowException(string errorMesageId, params string[] errorParameters)
            {
                this.ErrorMesageId = errorMesageId;
                this.ErrorParameters = errorParameters;
            }

            /// <summary>
            /// The inner exception's Message becomes this exception's message so that the logged
            /// text shows the original cause. Because its Message is read here, innerException must
            /// not be null.
            /// </summary>
            public MainWindowException(Exception innerException, string errorMesageId, params string[] errorParameters) : base(innerException.Message, innerException)
            {
                this.ErrorMesageId = errorMesageId;
                this.ErrorParameters = errorParameters;
            }
        }
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindow()
        {
            // ログレベルファイル指定時は適用する
            Util.LogController.SetLogLevelFromIniFile(logger);

            // スレッドプロパティに機能 ID を定義
            LogicalThreadContext.Properties["Function"] = "メイン画面初期化";
            logger.Info("start");

            // Initialize and SelectData below read and write vm, so they are called after
            // InitializeComponent.
            InitializeComponent();

            // 画面項目の初期化
            Initialize();

            // 設定データ読込
            try
            {
                // SelectData wraps each of its failures in MainWindowException carrying a message
                // id and parameters. Only that type is caught here; any other exception leaves the
                // constructor.
                SelectData();
            }
            catch (MainWindowException e)
            {
                // ログ情報出力
                logger.Error(Dialog.GetMessage(e.ErrorMesageId, false, e.ErrorParameters), e);
                // エラーダイアログ表示
                Dialog.ShowErrorDialog(e.ErrorMesageId, e.ErrorParameters);
                // 画面を消去
                App.IsClosing = true;
                // App.IsClosing was set just before, so WindowClosing returns at once and no
                // close-confirmation dialog appears.
                Close();
            }

            logger.Info("end");
        }

        /// <summary>
        /// 画面初期化
        /// </summary>
        private void Initialize()
        {
            // 情報/リトライエリアの初期化
            vm.Message = string.Empty;
            // Clears the folder and reception-number inputs and resets the options to full
            // verification with the PDF annotation check on. The update-settings button calls this
            // again before opening its dialog.
            vm.MainInput.EctdUketsukeBangoFolder = string.Empty;
            vm.MainInput.EctdUketsukeBango = string.Empty;
            vm.MainInput.IsCheckedKenshoAll = true;
            vm.MainInput.IsCheckedPdfCheckDo = true;

            // タイトルバー部分を更新
            vm.AssenbriVersion = "eCTD v4検証ツール" + "　Ver." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3) + " - 検証ツールメイン";
        }

        /// <summary>
        /// データ取得
        /// </summary>
        private void SelectData()
        {
            // 業務種別
            try
            {
                // ini選択データから業務種別を取得
                vm.MainInput.GyomuShubetu = SettingHelper.GetWindowSetting(Path.Combine(Define.IniPath, Define.SetWindowName));

                logger.Info(string.Format("業務種別:{0}", vm.MainInput.GyomuShubetu));
            }
            catch (Exception e)
            {
                // Any failure reading the ini file becomes T_ERR002, with the ini file name as the
                // message parameter.
                throw new MainWindowException(e, "T_ERR002", Define.SetWindowName);
            }

            // GyomuShubetu is a key/value collection of business types. An empty collection means
            // nothing can be selected, so startup stops with T_ERR008.
            if (vm.MainInput.GyomuShubetu.Count <= 0)
            {
                throw new MainWindowException("T_ERR008");
            }
            // Preselects the configured default business type only if it is one of the loaded
            // values. Otherwise the selection is left empty.
            vm.MainInput.GyomuShubetuSelected = this.GetInitialBusinessType();

            // 有効な検証ルールマスタの最終更新年
            try
            {
                // ini有効な検証ルールマスタの最終更新年を取得
                vm.UpdateDate = SettingHelper.GetValidationRuleUpdatedAt(Path.Combine(Define.IniPath, Define.SetWindowName));

                logger.Info("設定データVersion:" + vm.UpdateDate);
            }
            catch (Exception e)
            {
                throw new MainWindowException(e, "T_ERR002", Define.SetWindowName);
            }

            // An empty update year means no validation rule master has been applied yet, so
            // startup stops with T_ERR001.
            if (vm.UpdateDate == string.Empty)
            {
                throw new MainWindowException("T_ERR001");
            }

            try
            {
                using (var dbAccess = new SQLiteDBAccess(Properties.Resources.DBConnection_SQLite))
                {
                    // 汎用コードマスターを取得し、検証全量モード、検証最新分モードの文言を定数に格納
                    var genericCodeDAO = new GenericCodeDAO(dbAccess);
                    // Loads every generic code and picks labels by code id and value: "1" is full
                    // mode or check on, "2" is latest mode or check off. Find returns the first
                    // match, and ?. leaves a label null when no such row exists.
                    var genericCodeList = genericCodeDAO.SelectAll(null, null);
                    vm.MainInput.KenshoModeAllDisp = genericCodeList.Find((MGenericCode genericCode) => genericCode.CodeId == Constants.KenshoMode.ID && genericCode.CodeValue == "1")?.CodeName;
                    vm.MainInput.KenshoModeLatestDisp = genericCodeList.Find((MGenericCode genericCode) => genericCode.CodeId == Constants.KenshoMode.ID && genericCode.CodeValue == "2")?.CodeName;
                    vm.MainInput.PdfCheckDoDisp = genericCodeList.Find((MGenericCode genericCode) => genericCode.CodeId == Constants.PdfAnnotaionCheck.ID && genericCode.CodeValue == "1")?.CodeName;
                    vm.MainInput.PdfCheckDoNotDisp = genericCodeList.Find((MGenericCode genericCode) => genericCode.CodeId == Constants.PdfAnnotaionCheck.ID && genericCode.CodeValue == "2")?.CodeName;
                }
            }
            catch (Exception e)
            {
                // Any database failure while loading labels becomes T_ERR003.
                throw new MainWindowException(e, "T_ERR003");
            }
        }
        #endregion

        #region 画面コントロール
        /// <summary>
        /// マニュアル参照ボタンクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOpenManual_Click(object sender, RoutedEventArgs e)
        {
            // スレッドプロパティに機能 ID を定義
            LogicalThreadContext.Properties["Function"] = "マニュアル参照ボタンクリック";
            logger.Info("start");

            // マニュアルを開く
            if (!BtnClick.OpenManual())
            {
                // When the manual cannot be opened, a warning is shown in the window's message
                // area instead of a dialog.
                vm.Message = string.Format(Dialog.GetMessage("T_WAR002"));
                vm.Foreground = Define.FontColor.Warning;
                logger.Warn(vm.Message ?? "");
            }

            logger.Info("end");
        }

        /// <summary>
        /// 検証ボタンクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnStartValidate_Click(object sender, RoutedEventArgs e)
        {
            // ログ情報設定
            logger.Info("start");
            // メッセージ初期化
            vm.Message = string.Empty;
            // 処理開始時刻格納
            vm.ImportStartTime = DateTime.Now;

            // スレッドプロパティに機能 ID を定義
            LogicalThreadContext.Properties["Function"] = "入力データチェック";

            // 入力チェック
            VerificationInputCheckResult kenshoInputCheckResult = KenshoInputCheck(vm.MainInput);
            // A null ErrorMessage is the only signal that every input check passed.
            if (kenshoInputCheckResult.ErrorMessage != null)
            {
                // エラーメッセージを表示し、処理を中断
                vm.Message = kenshoInputCheckResult.ErrorMessage;
                vm.Foreground = Define.FontColor.Warning;
                return;
            }
            else
            {
                // This is the newest sequence number found in the reception folder. StartValidate
                // uses it as the upper bound of its loop.
                vm.SequenceNumber = kenshoInputCheckResult.SequenceNumber;
            }

            try
            {
                // スレッドプロパティに機能 ID を定義
                LogicalThreadContext.Properties["Function"] = "バリデーションライブラリ呼び出し";

                //　検証ライブラリ実行
                var vmProgress = new ProgressBarViewModel(new List<string>() { }, StartValidate);
                // ShowDialog blocks until the progress window closes, and the progress window runs
                // StartValidate as its work. StartValidate reports errors through ErrorFlg and
                // ErrorMessageId instead of throwing, so they are read after the dialog returns.
                vm.ProgressBar = new SubWindow.ProgressBar("バリデーション開始します。", vmProgress);
                vm.ProgressBar.ShowDialog();

                // 処理の中止がされた場合処理を終了
                if (vm.ProgressBar.CancelFlg)
                {
                    // The finally block still runs, and unless App.IsClosing is already true it
                    // makes the main window visible again.
                    return;
                }

                // バリデーションにエラーが発生していた場合エラーダイアログ表示して終了
                if (vm.ProgressBar.ErrorFlg)
                {
                    // This id is T_ERR003 or T_ERR009, set by StartValidate's catch blocks.
                    string message = vm.ProgressBar.ErrorMessageId;
                    logger.Error(Dialog.GetMessage(message));
                    Dialog.ShowErrorDialog(message);
                    // Marks the application as closing, so the finally block closes the window
                    // without asking for confirmation.
                    App.IsClosing = true;
                    return;
                }

                //　検証ライブラリ結果画面へ遷移
                // スレッドプロパティに機能 ID を定義
                LogicalThreadContext.Properties["Function"] = "結果画面に遷移";
                // vm.Renban was assigned by StartValidate during the progress dialog, so this must
                // run after ShowDialog.
                ResultInput resultInput = new ResultInput(vm.MainInput.EctdUketsukeBango, vm.Renban, vm.MainInput.GyomuShubetuSelected, vm.MainInput.ApplicationDate, vm.MainInput.IsCheckedKenshoAll, vm.MainInput.IsCheckedPdfCheckDo);
                // ValidationResultPath is overwritten by CallValidation for every sequence, so
                // here it points to the report folder of the last sequence validated.
                ValidationResult sw = new ValidationResult(resultInput)
                {
                    ParentWindow = this,
                    ValidationResultFolderPath = vm.ValidationResultPath,
                };

                // メイン画面非表示
                Visibility = Visibility.Hidden;
                // 検証ライブラリ結果画面表示（モーダルで）
                sw.ShowDialog();
            }
            catch (ToolException ex)
            {
                // A ToolException is logged at info level and treated as an ordinary stop.
                // IsClosing is cleared so the finally block shows the window again.
                logger.Info(ex);
                App.IsClosing = false;
                return;
            }
            catch (Exception ex)
            {
                // Any other exception is fatal: it is logged, shown in a dialog, and the window is
                // closed in finally.
                logger.Fatal(Dialog.GetMessage("T_FAT001"), ex);
                Dialog.ShowErrorDialog("T_FAT001");
                App.IsClosing = true;
                return;
            }
            finally
            {
                // The finally block runs on every exit path, including the early returns above, so
                // it is the single place that either closes or re-shows the hidden window.
                if (App.IsClosing)
                {
                    Close();
                }
                else
                {
                    // メイン画面を表示
                    Visibility = Visibility.Visible;
                }
                logger.Info("end");
            }
        }

        /// <summary>
        /// 設定データ更新へボタンクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRuleUpdate_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("start");

            // スレッドプロパティに機能 ID を定義
            LogicalThreadContext.Properties["Function"] = "設定データ更新へクリック";

            // OK/Cancelダイアログ表示
            if (Dialog.ShowOkCancelWindowDialog("T_INF001"))
            {
                // 設定データ更新
                // ただし、前回適用日付以降の設定データを更新する
                RuleUpdate sw = new RuleUpdate(new UpdateInput(vm.UpdateDate))
                {
                    ParentWindow = this,
                };

                // The window is hidden and its inputs reset before the update dialog opens.
                // Because Initialize does not touch the business-type selection, the default is
                // reapplied on the next line.
                try
                {
                    // メイン画面非表示
                    Visibility = Visibility.Hidden;
                    // 初期化
                    Initialize();
                    vm.MainInput.GyomuShubetuSelected = this.GetInitialBusinessType();
                    // 設定データ更新画面
                    sw.ShowDialog();
                }
                finally
                {
                    if (App.IsClosing)
                    {
                        Close();
                    }
                    else
                    {
                        // A non-null UpdateDate from the dialog means new settings data was
                        // applied. It replaces the stored year, which the next update uses as its
                        // starting point.
                        if (sw.UpdateDate != null)
                        {
                            vm.UpdateDate = sw.UpdateDate;
                        }
                        // メイン画面を表示
                        Visibility = Visibility.Visible;
                    }
                }
            }

            logger.Info("end");
        }

        /// <summary>
        /// 初期表示の業務種別を取得
        /// </summary>
        /// <returns>初期表示の業務種別</returns>
        private string GetInitialBusinessType()
        {
            // Compares against the values of the business-type collection, not its keys, and
            // returns that value. An empty string means no preselection.
            if (vm.MainInput.GyomuShubetu.ContainsValue(Define.InitialBusinessType))
            {
                return Define.InitialBusinessType;
            }
            return string.Empty;
        }

        /// <summary>
        /// 検証入力チェック実行
        /// </summary>
        /// <param name="mainInput">入力データ</param>
        /// <returns>検証入力チェック結果</returns>
        private VerificationInputCheckResult KenshoInputCheck(MainInputTableViewModel mainInput)
        {
            // スレッドプロパティに機能 ID を定義
            LogicalThreadContext.Properties["Function"] = "検証ボタンクリック時の入力チェック";

            // Starts with no error and sequence number 0. The checks below run in order, and the
            // first failure returns at once with its message.
            VerificationInputCheckResult result = new VerificationInputCheckResult
            {
                SequenceNumber = 0,
                ErrorMessage = null
            };

            // Acrobatのインストール確認・バージョンチェック（検証する場合のみ）
            if (mainInput.IsCheckedPdfCheckDo)
            {
                // Acrobat is checked only when the PDF annotation check is on, since only that
                // mode needs it.
                var acrobatCheckResult = ApplicationCheck.Check();
                if (acrobatCheckResult.ErrorMessage != null)
                {
                    logger.Info("[Acrobatのインストール確認・バージョンチェック]" + acrobatCheckResult.ErrorMessage);
                    result.ErrorMessage = acrobatCheckResult.ErrorMessage;
                    return result;
                }
            }
            // PDF注釈チェックOFF時に、申請日と業務種別が選択されていない場合エラー
            else if (string.IsNullOrEmpty(mainInput.ApplicationDate) || string.IsNullOrEmpty(mainInput.GyomuShubetuSelected))
            {
                // With the PDF check off, both application date and business type are required.
                // With it on they are not checked here, although PdfCheckOnOffCheck uses them.
                result.ErrorMessage = Dialog.GetMessage("T_WAR003");
                logger.Warn(result.ErrorMessage);
                return result;
            }

            // PDF注釈チェック対象のルールが無い場合、注釈チェックなしで続行するか確認する
            if (mainInput.IsCheckedPdfCheckDo)
            {
                // PdfCheckOnOffCheck returns the error category of the first matching rule, or 0
                // when no rule matches. On 0 the user chooses between continuing without the PDF
                // check and aborting with T_INF008.
                int pdfCheckOnOffCheck = this.PdfCheckOnOffCheck();
                if (pdfCheckOnOffCheck == 0)
                {
                    if (Dialog.ShowOkCancelWindowDialog("T_INF012"))
                    {
                        // The checkboxes are changed on mainInput itself, so the switch to "no PDF
                        // check" persists in the screen and in the later validation and database
                        // rows.
                        mainInput.IsCheckedPdfCheckDo = false;
                        mainInput.IsCheckedPdfCheckDoNot = true;
                    }
                    else
                    {
                        // エラーメッセージを表示し、処理を中断
                        result.ErrorMessage = string.Format(Dialog.GetMessage("T_INF008"));
                        return result;
                    }
                }
            }

            // eCTD受付番号構造チェック
            FolderExist.FileCheckResult fileCheckResult = FolderExist.CheckFolderExist(mainInput.EctdUketsukeBangoFolder, logger);
            // The sequence number is copied before the error test, so it is set even when the
            // folder check fails. In that case the caller ignores it.
            result.SequenceNumber = fileCheckResult.LatestSequenceNumber;

            if (fileCheckResult.ErrorMessage != null)
            {
                // エラーメッセージを表示し、処理を中断
                result.ErrorMessage = fileCheckResult.ErrorMessage;
                return result;
            }

            // eCTD受付番号文字チェック
            if (string.IsNullOrEmpty(mainInput.EctdUketsukeBango) || mainInput.EctdUketsukeBango.Length != Define.EctdUketukeBangoLength)
            {
                // The reception number must be non-empty and exactly Define.EctdUketukeBangoLength
                // characters long. Only the length is checked here.
                result.ErrorMessage = Dialog.GetMessage("T_WAR001");
                logger.Warn(result.ErrorMessage);
                return result;
            }

            // Reaching here means every check passed, so ErrorMessage is still null.
            return result;
        }

        /// <summary>
        /// 検証実行情報データ取込処理追加リクエスト
        /// </summary>
        /// <param name="p"></param>
        public void StartValidate(ProgressBarInput p)
        {
            // スレッドプロパティに機能 ID を定義
            LogicalThreadContext.Properties["Function"] = "連番取得";

            // 連番取得
            vm.Renban = this.SelectRenban();

            // The serial number is fetched before validation starts. Every row inserted below for
            // this run shares it.
            logger.Info(string.Format("最大連番：{0}", vm.Renban));

            // 全量検証の際，開始の提出連続番号を"1"とする．
            vm.TargetSequenceNumber = vm.MainInput.IsCheckedKenshoAll ? 1 : vm.SequenceNumber;

            try
            {
                // スレッドプロパティに機能 ID を定義
                LogicalThreadContext.Properties["Function"] = "ライブラリ呼び出し準備";

                // ライブラリに渡すデータを取得
                var dateTime = DateTime.Now;
                // One timestamp is taken for the whole run, so every sequence's report goes under
                // the same dated folder.
                var resultStartTime = dateTime.ToString("yyyyMMddHHmmss");
                // Stays null unless the loop reaches its last sequence, where it is built once
                // with the end time of the final validation.
                MVerficationExecutionManagement mVerficationExecutionManagement = null;
                List<MVerficationResultStorage> dataToInsertResultStorage = new List<MVerficationResultStorage>();

                // ライブラリの呼び出し
                while (vm.TargetSequenceNumber <= vm.SequenceNumber)
                {
                    // Validates one sequence. For example, in full mode with latest sequence 3 the
                    // loop runs for 1, 2 and 3; in latest mode it runs only for 3. A cancel or
                    // error throws out of the loop, so nothing is written to the database.
                    CallValidation(p.BackgroundWorker, resultStartTime);
                    vm.ImportEndTime = DateTime.Now;
                    // Only the last sequence creates the execution-management row, so the run gets
                    // a single row whose end time covers all sequences.
                    if (vm.TargetSequenceNumber == vm.SequenceNumber)
                    {
                        mVerficationExecutionManagement = new MVerficationExecutionManagement
                        {
                            EctdReceptionNumber = vm.MainInput.EctdUketsukeBango,
                            SerialNumber = vm.Renban,
                            BusinessType = vm.MainInput.GyomuShubetu.SingleOrDefault(dic => dic.Value.Equals(vm.MainInput.GyomuShubetuSelected)).Key,
                            ApplicationDate = vm.MainInput.ApplicationDateValue,
                            VerficationMode = Define.GetKenshoModeValue(vm.MainInput.IsCheckedKenshoAll).ToString(),
                            PdfAnnotationCheck = Define.GetPdfCheckValue(vm.MainInput.IsCheckedPdfCheckDo).ToString(),
                            VerficationStartDate = vm.ImportStartTime,
                            VerficationEndDate = vm.ImportEndTime,
                            CreateFunctionId = _functionId
                        };
                    }
                    // Adds one result row per sequence. It reads vm.ValidationResult, which
                    // CallValidation has just replaced, so it must come after that call in each
                    // iteration.
                    dataToInsertResultStorage.Add(new MVerficationResultStorage
                    {
                        EctdReceptionNumber = vm.MainInput.EctdUketsukeBango,
                        SerialNumber = vm.Renban,
                        SubmissionSerialNumber = vm.TargetSequenceNumber,
                        FirstEditionRevised = GetEdition(vm.TargetSequenceNumber),
                        LifeCycleType = GetLifeCycle(vm.ValidationResult.XmlCollection.SubmissionUnitXmlDtoList.Last()?.SubmissionUnitCode.DataValue ?? string.Empty),
                        ValidationResult = vm.ValidationResult.ValidationResult.TotalResult.Type.ToString(),
                        CreateFunctionId = _functionId
                    });
                    // Advancing the number both ends the loop and moves CallValidation, GetEdition
                    // and the next row to the next sequence folder.
                    vm.TargetSequenceNumber++;
                }

                // All inserts run in one transaction after every sequence has validated. Commit is
                // reached only if the execution row and all result rows were inserted without an
                // exception.
                using (var dbAccess = new SQLiteDBAccess(Properties.Resources.DBConnection_SQLite) { Log = logger.Info })
                {

                    // DB更新トランザクション開始
                    dbAccess.Begin();

                    // スレッドプロパティに機能 ID を定義
                    LogicalThreadContext.Properties["Function"] = "検証実行情報の登録";
                    // 検証実行管理テーブル登録
                    var accessKenshoJikkouDao = new KenshoJikkouDataAccess(dbAccess);
                    accessKenshoJikkouDao.Insert(mVerficationExecutionManagement);

                    // スレッドプロパティに機能 ID を定義
                    LogicalThreadContext.Properties["Function"] = "検証結果格納の登録";
                    // 検証結果格納テーブル（複数）登録
                    var accessKenshoKekkaDao = new KenshoKekkaDataAccess(dbAccess);
                    dataToInsertResultStorage.ForEach(model => accessKenshoKekkaDao.Insert(model));

                    // DB更新トランザクション終了
                    dbAccess.Commit();
                }
            }
            catch (ToolException e)
            {
                // ToolException is raised by CallValidation when the user cancels. A
                // normal-colored T_INF008 message is set and ErrorFlg is left unset.
                logger.Info(Dialog.GetMessage("T_INF008") ?? "", e);
                vm.Message = string.Format(Dialog.GetMessage("T_INF008"));
                vm.Foreground = Define.FontColor.Normal;
            }
            catch (SqlException e) when (e.Number == -1)
            {
                // SqlException number -1 is reported as T_ERR003, the same id used for database
                // read failures at startup.
                logger.Error(e);
                vm.ProgressBar.ErrorFlg = true;
                vm.ProgressBar.ErrorMessageId = "T_ERR003";
            }
            catch (Exception e)
            {
                // Every other failure, including validation errors and a null result, is reported
                // as T_ERR009. BtnStartValidate reads these flags after the dialog closes.
                logger.Error(e);
                vm.ProgressBar.ErrorFlg = true;
                vm.ProgressBar.ErrorMessageId = "T_ERR009";
            }
        }

        /// <summary>
        /// 連番取得
        /// </summary>
        /// <returns></returns>
        private int SelectRenban()
        {
            // 検証実行情報から同一受付番号の最大の連番を取得、不整合は考慮しない
            int renban = 1;
            // The serial number starts at 1 for a reception number with no earlier runs.
            using (var dbAccess = new SQLiteDBAccess(Properties.Resources.DBConnection_SQLite)
            { Log = logger.Info })
            {
                try
                {
                    var accessKenshoJikkouDao = new KenshoJikkouDataAccess(dbAccess);
                    DataRow maxRenbanResult = accessKenshoJikkouDao.SelectMaxRenban(vm.MainInput.EctdUketsukeBango);
                    if (maxRenbanResult != null)
                    {
                        // The next serial is the stored maximum plus one. For example, MAXRENBAN 4
                        // gives 5.
                        renban = CharactorConversion.StringToInt(maxRenbanResult["MAXRENBAN"].ToString()) + 1;
                    }
                }
                catch (Exception ex)
                {
                    // A failure is only logged, so the method returns 1 and the run continues with
                    // that serial.
                    logger.Error(Dialog.GetMessage("T_ERR003") ?? "", ex);
                }
            }
            return renban;
        }

        /// <summary>
        /// 進捗報告
        /// </summary>
        private void Report(BackgroundWorker worker, int done, int total, string message)
        {
            // A total of -1 is the library's signal that progress cannot be measured.
            if (total == -1)
            {
                // プログレスバーをインディケータ状態にします。
                worker.ReportProgress(-1, message);
            }
            else
            {
                // Percentage truncated toward zero. For example, done 3 of total 8 gives 37.5,
                // reported as 37.
                worker.ReportProgress((int)(((double)done / (double)total) * 100), message);
            }
        }

        /// <summary>
        /// 検証ライブラリ
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="resultStartTime"></param>
        private void CallValidation(BackgroundWorker worker, string resultStartTime)
        {
            try
            {
                // DB接続情報の取得
                using (var dbAccess = new SQLiteDBAccess(Properties.Resources.DBConnection_SQLite))
                {

                    dbAccess.Log = logger.Info;
                    // パラメータ取得
                    var eCTDReceptionNumber = vm.MainInput.EctdUketsukeBango;
                    // Both root paths are the reception folder joined with the sequence number.
                    // For example, folder C:\x and sequence 3 give C:\x\3 for both.
                    var sequenceID = vm.TargetSequenceNumber;
                    var renBan = vm.Renban;
                    var originalRootPath = Path.Combine(vm.MainInput.EctdUketsukeBangoFolder, vm.TargetSequenceNumber.ToString());
                    var validationRootPath = Path.Combine(vm.MainInput.EctdUketsukeBangoFolder, vm.TargetSequenceNumber.ToString());
                    KeyValuePair<string, string> keyValue = vm.MainInput.GyomuShubetu.SingleOrDefault(dic => dic.Value.Equals(vm.MainInput.GyomuShubetuSelected));
                    // ライブラリに渡すデータクラスの定義
                    var param = new ValidationInput(eCTDReceptionNumber, sequenceID, renBan, originalRootPath, validationRootPath, keyValue.Key, vm.MainInput.ApplicationDateValue, vm.ImportStartTime, vm.MainInput.IsCheckedPdfCheckDo, dbAccess, new Validator.ValidationLib.OnValidationProgressChangeHandler((total, done, message) => Report(worker, done, total, message)));
                    // Reports go to report\<reception number>\<run timestamp>\<sequence> under the
                    // current directory. The last value written is the one the result window
                    // opens.
                    vm.ValidationResultPath = Path.Combine(Environment.CurrentDirectory, "report", vm.MainInput.EctdUketsukeBango, resultStartTime, vm.TargetSequenceNumber.ToString());

                    // バリデーションライブラリのインスタンス生成
                    var validation = new Validator.ValidationLib(logger);

                    // バックグラウンドでキャンセルを受けれるように、ProgressBarのキャンセルメソッドを登録する
                    vm.ProgressBar.CancelMethod = new SubWindow.ProgressBar.ActionCancel(validation.Cancel);

                    // バリデーション開始
                    logger.Info("バリデーション開始しました。");

                    // スレッドプロパティに機能 ID を定義
                    LogicalThreadContext.Properties["Function"] = "バリデーション呼出";

                    // ライブラリ呼出
                    vm.ValidationResult = validation.Validate(
                                    param.EctdNumber,
                                    param.SequenceNumber,
                                    param.Sequence,
                                    param.BusinessType,
                                    param.ValidationBaseDate,
                                    param.ImportStartTime,
                                    param.DBAccess,
                                    param.OriginalRootPath,
                                    param.ValidationRootPath,
                                    param.OnValidationProgressChangeHandler,
                                    param.DoPdfCheck,
                                    false // inputMode falseで固定
                                );

                    // 処理中止フラグが立っていたら例外を発生させる。
                    if (worker.CancellationPending)
                    {
                        // Cancellation is checked only after Validate returns. The ToolException
                        // reaches StartValidate, which turns it into the T_INF008 message.
                        logger.Error(Dialog.GetMessage("T_INF008"));
                        throw new ToolException(ToolException.ExceptionType.Cancel, "中止されました。");
                    }

                    // エラーフラグが立っていたら例外を発生させる。
                    if (vm.ProgressBar.ErrorFlg)
                    {
                        // エラーメッセージを表示し、処理を中断
                        string message = Dialog.GetMessage("T_ERR009");
                        logger.Error(message);
                        // ErrorFlg may already be set on the progress bar. The validation
                        // exception thrown here is caught by StartValidate's general handler as
                        // T_ERR009.
                        throw new Validator.ValidateControl.ValidationException(Validator.ValidateControl.ValidationException.ExceptionType.Others, message);
                    }

                    //　バリデーションの処理結果が取得できなかった場合
                    if (vm.ValidationResult == null)
                    {
                        // Without a result there is nothing to report or store, so the run stops
                        // with T_ERR009.
                        throw new Exception(Dialog.GetMessage("T_ERR009"));
                    }

                    // スレッドプロパティに機能 ID を定義
                    LogicalThreadContext.Properties["Function"] = "バリデーション結果出力";

                    // バリデーション結果出力
                    validation.OutputValidationReport(vm.ValidationResult, param.ValidationRootPath, vm.ValidationResultPath, param.DBAccess, null, false);


                }
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("{0}", ex));
                // Logs the exception and rethrows it unchanged with throw, so StartValidate can
                // still tell a ToolException from other errors.
                throw;
            }
        }

        #endregion

        /// <summary>
        /// ライフサイクルを取得する
        /// (不正な値のときは空を返す)
        /// </summary>
        /// <param name="submissionUnitCode"></param>
        /// <returns></returns>
        private string GetLifeCycle(string submissionUnitCode)
        {
            string logReturnValue = string.Empty;

            try
            {
                // Any exception while converting the code is logged, and an empty string is
                // returned instead.
                logReturnValue = Define.GetLifeCycle(submissionUnitCode).ToString();
            }
            catch
            {
                logger.Error("ライフサイクル取得できませんでした。submissionUnitCode:" + submissionUnitCode);
            }
            return logReturnValue;
        }

        /// <summary>
        /// 版を取得する
        /// (不正な値のときは空を返す)
        /// </summary>
        /// <param name="sequence"></param>
        /// <returns></returns>
        private string GetEdition(int sequence)
        {
            string logReturnValue = string.Empty;

            try
            {
                // The sequence parameter is used only in the log. Sequence 1 is always the first
                // edition. Sequence 2 is also first edition when the second-to-last submission
                // unit has category event code "jp_initial_b". For example, with two units,
                // element 0 is checked. Every other case is a revision.
                if (vm.TargetSequenceNumber == 1 ||
                    (vm.TargetSequenceNumber == 2 && vm.ValidationResult.XmlCollection.SubmissionUnitXmlDtoList[vm.ValidationResult.XmlCollection.SubmissionUnitXmlDtoList.Count - 2].CategoryEvent2Code.DataValue == "jp_initial_b")){
                    logReturnValue = Constants.Edition.Shoban.ToString();
                }
                else
                {
                    logReturnValue = Constants.Edition.Kaitei.ToString();
                }   
            }
            catch
            {
                // Any exception from the test above, such as fewer than two submission units, is
                // logged, and an empty string is returned.
                logger.Error(string.Format("版取得できませんでした。提出連続番号:{0} SubmissionUnitXmlDto数:{1}"
                    , sequence, vm.ValidationResult.XmlCollection.SubmissionUnitXmlDtoList.Count));
            }
            return logReturnValue;
        }

        #region イベント
        /// <summary>
        /// ウィンドウドラッグ移動イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user move the window by dragging it with the left mouse button.
            DragMove();
        }

        #region [終了時処理]
        /// <summary>
        /// 画面終了前イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowClosing(object sender, CancelEventArgs e)
        {
            // When the application is already closing, the window closes without any checks or
            // prompts.
            if (App.IsClosing)
            {
                return;
            }

            // 処理中は画面を閉じられないようにする
            if (vm.ProgressBar?.IsActive ?? false)
            {
                // While the progress dialog is active, the close request is refused without
                // asking.
                e.Cancel = true;
                return;
            }

            // OK/Cancelダイアログ表示
            if (!Dialog.ShowOkCancelWindowDialog("T_INF010"))
            {
                // When the user cancels the confirmation dialog, the close is aborted.
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 閉じるボタンクリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // スレッドプロパティに機能 ID を定義
            LogicalThreadContext.Properties["Function"] = "閉じるクリック";
            logger.Info("start");
            // Close raises WindowClosing, which asks for confirmation unless App.IsClosing is set.
            Close();
            logger.Info("end");
        }
        #endregion
        #endregion

        /// <summary>
        /// PDF注釈チェックON・OFFチェック
        /// </summary>
        /// <returns>エラー区分</returns>
        private int PdfCheckOnOffCheck()
        {
            // 申請日、業務種別、全量検証の場合、マスターチェック有無区分を取得
            using (var dbAccess = new SQLiteDBAccess(Properties.Resources.DBConnection_SQLite))
            {
                // マスターチェック有無区分取得
                var checkRuleDao = new CheckRuleDataAccess(dbAccess);
                // Looks up rules for the selected application date and business type. The business
                // type is passed as the key whose value matches the selection.
                IList<CheckRuleInfoDto> masterCheckList = checkRuleDao.SelectCheckRuleHonCheck(
                    vm.MainInput.ApplicationDateValue,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    true,
                    false,
                    vm.MainInput.GyomuShubetu.SingleOrDefault(dic => dic.Value.Equals(vm.MainInput.GyomuShubetuSelected)).Key
                );
                // Returns on the first element, so only the first rule's error category counts.
                foreach (CheckRuleInfoDto checkRuleInfoDto in masterCheckList)
                {
                    // 最初にデータを取得する1件のみ
                    return checkRuleInfoDto.ErrorKubun;
                }
                // No matching rule yields 0, which KenshoInputCheck treats as "no PDF annotation
                // rules" and answers by asking whether to continue without the PDF check.
                return 0;
            }
        }
    }
}
