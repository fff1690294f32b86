/*
 * Shows a progress window that runs the view model's work method on a BackgroundWorker and closes
 * itself when the work ends. The constructor copies the work and cancel delegates into the view
 * model, wires the worker events and starts the worker with parameter.Input as its argument. The
 * work method receives the worker in a ProgressBarInput and reports progress through it; those
 * reports update the message, the bar value and the cancel button. On completion the handler sets
 * CancelFlg or ErrorFlg, sets vm.Close and closes the window, which OnClosing refuses to do until
 * vm.Close is true.
 */
using lanvaRen.Tool.Models;
using lanvaRen.Tool.Util;
using lanvaRen.Tool.ViewModels;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;

namespace lanvaRen.Tool.SubWindow
{
    /// <summary>
    /// 進捗バー
    /// </summary>
    public partial class ProgressBar : Window
    {
        /// <summary>
        /// バックグラウンドワーカー
        /// </summary>
        BackgroundWorker _backgroundWorker = new BackgroundWorker();

        /// <summary>
        /// キャンセル処理
        /// </summary>
        public ActionCancel CancelMethod { get => vm.CancelMethod; set => vm.CancelMethod = value; }

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        public bool CancelFlg { get; set; }

        /// <summary>
        /// エラーフラグ
        /// </summary>
        public bool ErrorFlg { get; set; }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessageId { get; set; }

        /// <summary>
        /// キャンセル処理デリゲート
        /// </summary>
        public delegate void ActionCancel();

        /// <summary>
        /// 処理本体デリゲート
        /// </summary>
        /// <param name="p">プログレスバー入力</param>
        public delegate void ActionTemplate(ProgressBarInput p);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="parameter">パラメータ</param>
        public ProgressBar(string message, ProgressBarViewModel parameter)
        {
            InitializeComponent();

            //進捗バーの表示＆クリア
            vm.Complete = false;
            // Close starts false, so OnClosing keeps the user from closing the window while the
            // work runs.
            vm.Close = false;
            vm.Message = message;
            vm.WorkMethod = parameter.WorkMethod;
            vm.CancelMethod = parameter.CancelMethod;

            //.Net : BackgroundWorkerクラスが必要なインスタンスを作成し、操作に対応するイベントハンドラをセット
            _backgroundWorker.WorkerSupportsCancellation = true;
            // Progress reporting must be enabled, or ReportProgress called from the work method
            // throws InvalidOperationException.
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork); //RunWorkAsyncによる実装。     
            _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);

            //別スレッドを実行し、コールバックメソッドを呼び出して値を返す
            _backgroundWorker.RunWorkerAsync(parameter.Input);
        }

        /// <summary>
        /// バックグラウンドワーカードゥワーク
        /// </summary>
        /// <param name="sender">バックグラウンドワーカー</param>
        /// <param name="e">ドゥワークイベント</param>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //キャンセルが指定されたかどうかを確認
            if ((_backgroundWorker != null) && _backgroundWorker.CancellationPending)
            {
                // This catches only a cancel requested before the work starts. After that the work
                // method must watch CancellationPending on the worker it is given, and it never
                // sees e, so e.Cancelled is set only through this branch.
                e.Cancel = true;
                return;
            }

            // The argument must be a List<string> or null. Any other type throws here, and the
            // exception reaches the completion handler as e.Error.
            ProgressBarInput p = new ProgressBarInput(_backgroundWorker, (List<string>)e.Argument);
            vm.WorkMethod?.Invoke(p);
        }

        /// <summary>
        /// バックグラウンドワーカーの完了
        /// </summary>
        /// <param name="sender">バックグラウンドワーカー</param>
        /// <param name="e">ランワーカーの完了イベント</param>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted and ProgressChanged are raised on the thread that started the
            // worker, here the UI thread, so the view model and the window can be touched
            // directly.
            if (e.Cancelled) //ユーザーが作業を取り消した場合True
            {
                // A cancel resets the bar to 0 and clears the message before the window closes.
                vm.Complete = false;
                vm.Close = true;
                vm.Value = 0;
                vm.Message = string.Empty;
                CancelFlg = true;
            }
            else if (e.Error != null) //例外がスローされた場合True
            {
                // Only the flag is recorded here, so the caller can see the failure after the
                // window has closed.
                vm.Complete = false;
                vm.Close = true;
                ErrorFlg = true;
            }
            else //正常に終了
            {
                vm.Complete = true;
                // Close must be true before this.Close() below, or OnClosing would cancel the
                // close.
                vm.Close = true;
            }
            this.Close();
        }

        /// <summary>
        /// 処理完了前のクローズを抑止
        /// </summary>
        /// <param name="e">キャンセルイベント</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!vm.Close)
            {
                // Any close request, such as the title-bar button, is ignored while vm.Close is
                // false.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">ルーティングイベント</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (Dialog.ShowOkCancelWindowDialog("T_INF009")) // 処理中断確認ダイアログ
            {
                //バックグラウンドワーカーが無い場合は何もしない
                if (_backgroundWorker == null)
                {
                    return;
                }

                //キャンセル処理の実行
                vm.CancelMethod?.Invoke();
                // CancelAsync only raises CancellationPending. The window stays open until the
                // worker returns and RunWorkerCompleted closes it.
                _backgroundWorker.CancelAsync();

                // CancelFlg is set as soon as the user confirms, even if the work then finishes
                // without observing the request.
                CancelFlg = true;
            }
        }

        /// <summary>
        /// 進捗状況
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">進捗変更イベント</param>
        public void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A percentage of -1 updates only the message and keeps the current bar value.
            if (e.ProgressPercentage != -1)
            {
                vm.Value = e.ProgressPercentage;
            }
            // UserState must be a string or null; null clears the message.
            vm.Message = (string)e.UserState;

            //80%以降はキャンセルボタンを利用不可にする
            if (vm.Value >= 80)
            {
                // The check runs on every report. For example, 85 disables the button, and a later
                // report of 79 enables it again.
                btnCancel.IsEnabled = false;
            }
            else
            {
                btnCancel.IsEnabled = true;
            }
        }
    }
}
