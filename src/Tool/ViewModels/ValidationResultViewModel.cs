/*
 * Holds the validation result screen's state in three parts. The message part has text and a
 * brush. The attribute part has the reception number, business type, application date,
 * verification mode, PDF check choice, assembly version and Renban, all as display strings except
 * Renban. The result part is an ObservableCollection of VerficationResult rows. Setters with
 * backing fields raise PropertyChanged. header1 holds a two-line column header built with
 * Environment.NewLine and a full-width space.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using lanvaRen.Tool.Models;

namespace lanvaRen.Tool.ViewModels
{
    /// <summary>
    /// 検証結果画面用ViewModelクラス
    /// </summary>
    public class ValidationResultViewModel : ViewModelBase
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
        #endregion

        #region 属性部
        /// <summary>
        /// 属性部のヘッダ
        /// </summary>
        public string header1 { get; set; } = "提出連続" + System.Environment.NewLine + "　番号";

        /// <summary>
        /// 属性部のeCTD受付番号
        /// </summary>
        private string _ectdUketsukeBanbo = string.Empty;

        /// <summary>
        /// 属性部の申請日付
        /// </summary>
        private string _applicationDate = string.Empty;

        /// <summary>
        /// 属性部の記事/参照の検証有無
        /// </summary>
        private string _kenshoMode = string.Empty;

        /// <summary>
        /// 属性部のPDF手作業検証要否
        /// </summary>
        private string _doPdfCheck = string.Empty;

        /// <summary>
        /// Assemblyバージョン
        /// </summary>
        public string _AssenbriVersion = string.Empty;
        #endregion

        #region 検証結果部
        /// <summary>
        /// 検証結果
        /// </summary>
        private ObservableCollection<VerficationResult> _resultList = new ObservableCollection<VerficationResult>();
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
                // Starts as Define.FontColor.Normal.
                _foreground = value;
                OnPropertyChanged(() => Foreground);
            }
        }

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
        #endregion

        #region 属性部
        /// <summary>
        /// 連番(null代入不可にするため)
        /// </summary>
        public int Renban { get; set; } = 0;

        /// <summary>
        /// eCTD受付番号
        /// </summary>
        public string EctdUketsukeBango
        {
            get
            {
                return _ectdUketsukeBanbo;
            }
            set
            {
                // Display text as given. No parsing from a folder path happens here, unlike the
                // input view model.
                _ectdUketsukeBanbo = value;
                // Shares the "EctdUketukeBango" log4net key with the other view models.
                log4net.LogicalThreadContext.Properties["EctdUketukeBango"] = value;
                OnPropertyChanged(() => EctdUketsukeBango);
            }
        }

        /// <summary>
        /// 業務種別
        /// </summary>
        public string GyomuShubetu
        {
            get
            {
                return _gyomuShubetu;
            }
            set
            {
                // Holds a single display string, whereas the input screen uses a dictionary of
                // choices.
                _gyomuShubetu = value;
                OnPropertyChanged(() => GyomuShubetu);
            }
        }
        /// <summary>
        /// Unlike the other backing fields, this one is not initialized, so GyomuShubetu reads null
        /// until it is set.
        /// </summary>
        private string _gyomuShubetu;

        /// <summary>
        /// 申請日付
        /// </summary>
        public string ApplicationDate
        {
            get
            {
                return _applicationDate;
            }
            set
            {
                // Stored as text, so whatever date format the caller produced is shown unchanged.
                _applicationDate = value;
                OnPropertyChanged(() => ApplicationDate);
            }
        }

        /// <summary>
        /// 記事/参照の検証有無
        /// </summary>
        public string KenshoMode
        {
            get
            {
                return _kenshoMode;
            }
            set
            {
                // Holds the text of the chosen verification mode for display.
                _kenshoMode = value;
                OnPropertyChanged(() => KenshoMode);
            }
        }

        /// <summary>
        /// PDF手作業検証要否
        /// </summary>
        public string DoPdfCheck
        {
            get
            {
                return _doPdfCheck;
            }
            set
            {
                // Holds the text of the manual PDF check choice for display.
                _doPdfCheck = value;
                OnPropertyChanged(() => DoPdfCheck);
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

        #region 検証結果部
        /// <summary>
        /// 検証結果
        /// </summary>
        public ObservableCollection<VerficationResult> ResultList
        {
            get
            {
                // Starts as an empty collection, never null unless null is assigned. Adding or
                // removing rows raises CollectionChanged, so a bound grid updates without the
                // setter.
                return _resultList;
            }
            set
            {
                // Replacing the whole collection goes through here and notifies, so bindings move
                // to the new collection.
                _resultList = value;
                OnPropertyChanged(() => ResultList);
            }
        }
        #endregion
        #endregion
    }

}
