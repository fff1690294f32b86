/*
 * Holds the start screen's state. It covers the title, the message and its brush, the rule update
 * date and assembly version, a nested MainInputTableViewModel for the input section, and plain
 * properties for import times, sequence numbers, the result file path, the progress window and the
 * TotalValidationResult. Only properties with explicit setters raise PropertyChanged.
 * Auto-properties such as Renban or ValidationResult change silently, so a binding to them shows
 * the value only when it is read. ValidationResult stays null until something assigns it.
 */
using System;
using System.Windows.Media;
using lanvaRen.Validator.Result;
using Application = System.Windows.Application;

namespace lanvaRen.Tool.ViewModels
{
    /// <summary>
    /// 「起動画面」用ViewMOdelクラス
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        #region フィールド変数
        #region メッセージ部
        /// <summary>
        /// 画面のタイトル
        /// </summary>
        public string Title { get; set; } = "eCTD v4検証ツール";

        /// <summary>
        /// 表示メッセージ
        /// </summary>
        public string _message = string.Empty;

        /// <summary>
        /// フォント色
        /// </summary>
        private Brush _foreground { get; set; } = Define.FontColor.Normal;

        /// <summary>
        /// Assemblyバージョン
        /// </summary>
        public string _AssenbriVersion = string.Empty;
        #endregion

        #region 入力部
        /// <summary>
        /// 検証ルールのアップデート日
        /// </summary>
        string _updateDate = string.Empty;
        #endregion

        #region 入力情報部
        /// <summary>
        /// 「入力情報」部用viewモデル格納
        /// </summary>
        MainInputTableViewModel _maininput = new MainInputTableViewModel();
        #endregion
        #endregion

        #region プロパティ
        #region メッセージ部

        /// <summary>
        /// フォント色
        /// </summary>
        public Brush Foreground
        {
            get
            {
                return _foreground;
            }
            set
            {
                // Starts as Define.FontColor.Normal. Assigning another brush recolors the message
                // through the binding.
                _foreground = value;
                OnPropertyChanged(() => Foreground);
            }
        }

        /// <summary>
        /// プログレスバー
        /// </summary>
        public SubWindow.ProgressBar ProgressBar { get; set; }

        /// <summary>
        /// 検証結果
        /// </summary>
        public TotalValidationResult ValidationResult { get; set; } = null;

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
                // Assigning the public _message field directly bypasses this setter, and no
                // notification is raised.
                _message = value;
                OnPropertyChanged(() => Message);
            }
        }
        #endregion

        #region 入力部
        /// <summary>
        /// 取り込み開始時間
        /// </summary>
        public DateTime ImportStartTime { get; set; }

        /// <summary>
        /// 取り込み終了時間
        /// </summary>
        public DateTime ImportEndTime { get; set; }

        /// <summary>
        /// 取り込み時の連番格納
        /// </summary>
        public int Renban { get; set; }

        /// <summary>
        /// 連続番号
        /// </summary>
        public int SequenceNumber { get; set; }

        /// <summary>
        /// 検証開始時の連続番号
        /// </summary>
        public int TargetSequenceNumber { get; set; }

        /// <summary>
        /// 検証結果ファイルのパス
        /// </summary>
        public string ValidationResultPath { get; set; }

        /// <summary>
        /// 検証ルールのアップデート日  
        /// </summary>
        public string UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                _updateDate = value;
                // Holds the date as text exactly as assigned. No parsing happens here.
                OnPropertyChanged(() => UpdateDate);
            }
        }
        #endregion

        #region 入力情報部
        /// <summary>
        /// 「入力情報」部用viewモデル格納
        /// </summary>
        public MainInputTableViewModel MainInput
        {
            get
            {
                return _maininput;
            }
            set
            {
                // Replacing the child notifies bindings so they move to the new instance. The
                // child's own properties notify independently. The field is created at
                // construction, so it is null only if null is assigned.
                _maininput = value;
                OnPropertyChanged(() => MainInput);
            }
        }
        #endregion

        /// <summary>
        /// Assemblyバージョン
        /// </summary>
        public string AssenbriVersion
        {
            get
            {
                return _AssenbriVersion;
            }
            set
            {
                // As with _message, writing the public field directly skips the notification.
                _AssenbriVersion = value;
                OnPropertyChanged(() => AssenbriVersion);
            }
        }
        #endregion
    }
}
