/*
 * Holds the rule update screen's state: the message and its brush, the update date, the file name,
 * the assembly version, the progress window, the reception number being processed, and the end
 * time. Message, Foreground, UpdateDate, FileName and AssenbriVersion raise PropertyChanged.
 * EctdUketukeBango does not notify, and RuleUpdateEndTime and ProgressBar are plain
 * auto-properties.
 */
using System;
using System.Windows.Media;
using Application = System.Windows.Application;

namespace lanvaRen.Tool.ViewModels
{
    /// <summary>
    /// 検証ルールの更新画面用ViewModelクラス
    /// </summary>
    public class RuleUpdateViewModel : ViewModelBase
    {
        #region フィールド変数
        /// <summary>
        /// メッセージ部の表示メッセージ
        /// </summary>
        public string _message = String.Empty;

        /// <summary>
        /// アップデート日
        /// </summary>
        private string _updateDate = String.Empty;

        /// <summary>
        /// ファイル名
        /// </summary>
        private string _fileName = String.Empty;

        /// <summary>
        /// Assemblyバージョン
        /// </summary>
        public string _AssenbriVersion = String.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// プログレスバー
        /// </summary>
        public SubWindow.ProgressBar ProgressBar { get; set; }

        /// <summary>
        /// 終了画面ウィンドウのタイトル
        /// </summary>
        public string Title { get; set; } = "eCTD v4検証ツール";

        /// <summary>
        /// 表示メッセージ用フォント色
        /// </summary>
        private Brush _foreground { get; set; } = Define.FontColor.Normal;

        /// <summary>
        /// 表示メッセージ用フォント色
        /// </summary>
        public Brush Foreground
        {
            get
            {
                return _foreground;
            }
            set
            {
                // Starts as Define.FontColor.Normal.
                _foreground = value;
                OnPropertyChanged(() => Foreground);
            }
        }

        /// <summary>
        /// 処理対象のeCTD受付番号
        /// </summary>
        private string _ectdUketsukeBanbo = String.Empty;

        /// <summary>
        /// 処理対象のeCTD受付番号
        /// </summary>
        public string EctdUketukeBango
        {
            get
            {
                return _ectdUketsukeBanbo;
            }
            set
            {
                // Unlike the other setters, this one raises no PropertyChanged, so a binding shows
                // the value it read when it last refreshed.
                _ectdUketsukeBanbo = value;
                // Same log4net key as in the other view models, so log events written afterwards
                // in this logical context carry the number.
                log4net.LogicalThreadContext.Properties["EctdUketukeBango"] = value;
            }
        }

        /// <summary>
        /// RuleUpdate終了時刻
        /// </summary>
        public DateTime RuleUpdateEndTime { get; set; }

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
                // Writing the public _message field directly skips this notification.
                _message = value;
                OnPropertyChanged(() => Message);
            }
        }

        /// <summary>
        /// アップデート日
        /// </summary>
        public string UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                // Stored as text exactly as assigned.
                _updateDate = value;
                OnPropertyChanged(() => UpdateDate);
            }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                // Stored as given, without any path or existence check.
                _fileName = value;
                OnPropertyChanged(() => FileName);
            }
        }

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
                // Writing the public _AssenbriVersion field directly skips this notification.
                _AssenbriVersion = value;
                OnPropertyChanged(() => AssenbriVersion);
            }
        }
        #endregion
    }
}
