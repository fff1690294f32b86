/*
 * Holds the bindable state of the settings-update window: the update date, chosen file, version
 * header, message text and colour, end time and progress window. Each property stores its value
 * through the base class's Get and Set, except Foreground, which keeps its own field.
 */
using System;
using System.Windows.Media;
using lanvaRen.Tool.SubWindow;

namespace lanvaRen.Tool.ViewModels
{
    public class RuleUpdateViewModel : ViewModelBase
    {
        private Brush foreground = Define.FontColor.Normal;

        public string UpdateDate { get => Get<string>(); set => Set(value); }

        public string FileName { get => Get<string>(); set => Set(value); }

        public string EctdUketukeBango { get => Get<string>();  set => Set(value); }

        /// <summary>
        /// ヘッダに表示するバージョン情報
        /// </summary>
        public string AssenbriVersion { get => Get<string>(); set => Set(value); }

        /// <summary>
        /// 画面下部に表示するメッセージ
        /// </summary>
        public string Message { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// The explicit field starts at Normal, so the message colour is black until RuleUpdate
        /// sets Warning.
        /// </summary>
        public Brush Foreground { get => foreground; set => Set(ref foreground, value); }

        /// <summary>
        /// 設定データ更新終了日時
        /// </summary>
        public DateTime RuleUpdateEndTime { get => Get<DateTime>(); set => Set(value); }

        /// <summary>
        /// ProgressBar
        /// </summary>
        public ProgressBar ProgressBar { get => Get<ProgressBar>(); set => Set(value); }
    }
}
