/*
 * Handles the folder input of the application-information table. It takes an eCTD reception-number
 * folder from a folder dialog or from drag and drop and writes it to EctdUketsukeBangoFolder on
 * the MainInputTableViewModel in DataContext. On the dialog path, a folder name that yields no
 * reception number is shown as a warning, logged and rejected, and the previous value is kept. On
 * the drop path, the first dropped path goes into the text box and then into the view model.
 */
using CsvHelper;
using lanvaRen.Tool.Util;
using lanvaRen.Tool.ViewModels;
using lanvaRen.Validator;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace lanvaRen.Tool.UserControls
{
    /// <summary>
    /// 申請情報入力テーブル
    /// </summary>
    public partial class MainInputTable : UserControl
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(
                          MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 開始処理
        /// </summary>
        public MainInputTable()
        {
            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            //LogLevel
            LogController.SetLogLevelFromIniFile(_logger);

            // ドラッグアンドドロップのハンドラを登録
            this.txtEctdUketsukeBangoFolder.AddHandler(UIElement.DragOverEvent, new DragEventHandler(this.TxtEctdUketsukeBango_Drag), true);
            // Passing true runs the handlers even for events the TextBox has already marked
            // handled, since the TextBox handles drag and drop itself.
            this.txtEctdUketsukeBangoFolder.AddHandler(UIElement.DropEvent, new DragEventHandler(this.TxtEctdUketsukeBango_Drop), true);
        }

        /// <summary>
        /// 受付番号参照ボタン
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BtnEctdReceiptFolderReference_Click(object sender, RoutedEventArgs e)
        {
            // 申請情報
            MainInputTableViewModel viewModel = this.DataContext as MainInputTableViewModel;

            // 前回選択パス
            string initializeFolderName = string.Empty;
            // Any exception here, including one from a null view model, leaves the dialog's
            // starting folder empty.
            try
            {
                // Taking the parent of the last chosen folder opens the dialog beside that folder.
                initializeFolderName = Path.GetDirectoryName(viewModel.EctdUketsukeBangoFolder);
            }
            catch
            {
            }

            string folderName = Dialog.ShowSelectDialog(true, initializeFolderName);
            if (string.IsNullOrEmpty(folderName))
            {
                return;
            }

            // An empty result from GetReceptionNumber rejects the folder, and the view model keeps
            // its previous value.
            if(string.IsNullOrEmpty(CharactorConversion.GetReceptionNumber(folderName)))
            {
                // eCTD・PMDA受付番号（FormSubmissionIdentifier.SubmissionID【必須】）書式が無効な値のファイル
                Dialog.ShowWarnDialog("T_WAR001");
                _logger.Warn(Dialog.GetMessage("T_WAR001"));
                return;
            }

            if (viewModel != null)
            {
                viewModel.EctdUketsukeBangoFolder = folderName ?? folderName;
            }
        }

        /// <summary>
        /// ドラッグ判定
        /// </summary>
        /// <param name="obj">アウトラインオブジェクト</param>
        /// <param name="e">ドラッグイベント引数</param>
        private void TxtEctdUketsukeBango_Drag(object obj, DragEventArgs e)
        {
            // Only file drops are accepted; other data shows the no-drop cursor. Handled stays
            // false so later handlers still see the event.
            e.Effects = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.All : DragDropEffects.None;
            e.Handled = false;
        }

        /// <summary>
        /// ドロップ
        /// </summary>
        /// <param name="obj">アウトラインオブジェクト</param>
        /// <param name="e">ドラッグイベント引数</param>
        private void TxtEctdUketsukeBango_Drop(object obj, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //this.txtEctdUketsukeBangoFolder.Text初期化
                this.txtEctdUketsukeBangoFolder.Text = string.Empty;

                // ドロップしたファイルのパスを表示する
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // ファイルの絶対パスを表示する(リストの1つ目)
                string dropFile = files[0];
                // When several items are dropped, only the first path is used.
                this.txtEctdUketsukeBangoFolder.Text = dropFile;
            }

            // 申請情報
            MainInputTableViewModel viewModel = this.DataContext as MainInputTableViewModel;
            if (viewModel != null)
            {
                // The view model gets the text box contents even when the drop held no files, in
                // which case the text is unchanged.
                viewModel.EctdUketsukeBangoFolder = this.txtEctdUketsukeBangoFolder.Text;
            }

        }
    }
}
