/*
 * Carries what a progress window needs: an input list, a title, the work and cancel delegates
 * typed by SubWindow.ProgressBar, and two flags. It also holds a Min–Max range that defaults to
 * 0–100, along with a Value and a Message. Only Value and Message notify on change. The rest are
 * plain auto-properties that are expected to be set before the window reads them.
 */
using System.Collections.Generic;
using lanvaRen.Tool.SubWindow;

namespace lanvaRen.Tool.ViewModels
{
    /// <summary>
    /// プログレスバー用ViewModelクラス
    /// </summary>
    public class ProgressBarViewModel : ViewModelBase
    {
        #region フィールド変数
        #region メッセージ部
        /// <summary>
        /// 表示メッセージ
        /// </summary>
        public string _message = string.Empty;
        #endregion

        /// <summary>
        /// プログレスバー表示値
        /// </summary>
        private int _value;
        #endregion

        #region プロパティ
        #region プログレスバー部
        /// <summary>
        /// 入力値
        /// </summary>
        public List<string> Input { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// 処理
        /// </summary>
        public ProgressBar.ActionTemplate WorkMethod { get; set; }

        /// <summary>
        /// キャンセル
        /// </summary>
        public ProgressBar.ActionCancel CancelMethod { get; set; }

        /// <summary>
        /// 完了時以外にキャンセルを押せない
        /// </summary>
        public bool Complete { get; set; }

        /// <summary>
        /// 完了したときに子画面を自動的に閉じるかどうか
        /// </summary>
        public bool Close { get; set; }

        /// <summary>
        /// 最小値
        /// </summary>
        public int Min { get; set; }

        /// <summary>
        /// 最大値
        /// </summary>
        public int Max { get; set; } = 100;

        /// <summary>
        /// 表示値
        /// </summary>
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // No clamping happens here, so values outside Min..Max are stored as given. With
                // the default range, a Value of 50 is halfway.
                _value = value;
                OnPropertyChanged(() => Value);
            }
        }
        #endregion

        #region メッセージ部
        /// <summary>
        /// 表示メッセージ
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                // Writing the public _message field directly would skip this notification.
                _message = value;
                OnPropertyChanged(() => Message);
            }
        }
        #endregion
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgressBarViewModel()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="input">処理に渡したい値</param>
        /// <param name="action">処理メソッド</param>
        /// <param name="cancel">キャンセルメソッド</param>
        public ProgressBarViewModel(List<string> input, ProgressBar.ActionTemplate action, ProgressBar.ActionCancel cancel = null)
        {
            // The list reference is kept, not copied, so later changes by the caller are visible
            // through Input.
            Input = input;
            WorkMethod = action;
            // When no cancel method is given, this stays null. Title stays empty, and Complete and
            // Close keep their default of false.
            CancelMethod = cancel;
        }
        #endregion
    }
}
