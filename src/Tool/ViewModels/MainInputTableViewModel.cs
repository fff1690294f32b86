/*
 * Backs the input section of the main screen: the eCTD folder and the reception number derived
 * from it, business type choices and selection, application date, and label text and checked state
 * for two pairs of radio buttons. Each setter stores its value and raises PropertyChanged through
 * ViewModelBase so bindings refresh. Setting the folder recomputes the reception number, and
 * setting the number also stores it in the log4net logical thread context. ApplicationDate is not
 * stored but derived from ApplicationDateValue on every read.
 */
using System;
using System.Collections.Generic;

namespace lanvaRen.Tool.ViewModels
{
    /// <summary>
    /// 「入力情報」部用ViewModelクラス
    /// </summary>
    public class MainInputTableViewModel : ViewModelBase
    {
        #region フィールド変数
        #region 入力情報部
        /// <summary>
        /// eCTDファイル格納フォルダ
        /// </summary>
        private string _ectdUketsukeBanboFolder = string.Empty;
        /// <summary>
        /// eCTD受付番号
        /// </summary>
        private string _ectdUketsukeBanbo = string.Empty;
        /// <summary>
        /// 業務種別
        /// </summary>
        private Dictionary<string, string> _gyomuShubetu;
        /// <summary>
        /// 業務種別選択項目
        /// </summary>
        private string _gyomuShubetuSelected;
        /// <summary>
        /// 申請日付(string)
        /// </summary>
        private string _applicationDate = string.Empty;
        /// <summary>
        /// 申請日付
        /// </summary>
        private DateTime _applicationDateValue = DateTime.Now;
        /// <summary>
        /// 記事/参照の検証有無ラジオボタンすべて
        /// </summary>
        private string _kenshoModeAllDisp = string.Empty;
        /// <summary>
        /// 記事/参照の検証有無ラジオボタンすべて
        /// </summary>
        private bool _isCheckedKenshoAll = false;
        /// <summary>
        /// 記事/参照の検証有無ラジオボタン申請時最新物
        /// </summary>
        private string _kenshoModeLatestDisp = string.Empty;
        /// <summary>
        /// 記事/参照の検証有無ラジオボタン申請時最新物
        /// </summary>
        private bool _isCheckedKenshoLatest = false;
        /// <summary>
        /// PDF手作業検証要否ボタン必要
        /// </summary>
        private string _pdfCheckDoDisp = string.Empty;
        /// <summary>
        /// PDF手作業検証要否ボタン必要
        /// </summary>
        private bool _isCheckedPdfCheckDo = false;
        /// <summary>
        /// PDF手作業検証要否ボタン不要
        /// </summary>
        private string _pdfCheckDoNotDisp = string.Empty;
        /// <summary>
        /// PDF手作業検証要否ボタン不要
        /// </summary>
        private bool _isCheckedPdfCheckDoNot = false;
        #endregion
        #endregion

        #region プロパティ
        #region 入力情報部
        // eCTD格納フォルダ
        public string EctdUketsukeBangoFolder
        {
            get
            {
                return _ectdUketsukeBanboFolder;
            }
            // The field must be written before GetReceptionNumber runs, because the folder is read
            // back through the getter. Example: "C:\work\0012345" sets EctdUketsukeBango to
            // "12345", while a non-numeric last segment sets it to an empty string.
            set
            {
                // eCTD格納フォルダ自体を保持しておく
                _ectdUketsukeBanboFolder = value;

                // 変更したら受付番号の更新通知
                this.EctdUketsukeBango = Util.CharactorConversion.GetReceptionNumber(this.EctdUketsukeBangoFolder);
                // The reception number has already raised its own notification, so bindings see
                // the number change before the folder change.
                OnPropertyChanged(() => EctdUketsukeBangoFolder);
            }
        }
        // ectd受付番号
        public string EctdUketsukeBango
        {
            get
            {
                return _ectdUketsukeBanbo;
            }
            set
            {
                _ectdUketsukeBanbo = value;
                // Stored under the key "EctdUketukeBango", the same key the other view models use,
                // so log events written afterwards in this logical context can include the number.
                log4net.LogicalThreadContext.Properties["EctdUketukeBango"] = value;
                OnPropertyChanged(() => EctdUketsukeBango);
            }
        }
        // 業務種別
        public Dictionary<string, string> GyomuShubetu
        {
            get
            {
                return _gyomuShubetu;
            }
            set
            {
                // Only replacing the dictionary notifies. Adding or removing entries in the
                // existing dictionary raises nothing.
                _gyomuShubetu = value;
                OnPropertyChanged(() => GyomuShubetu);
            }
        }
        // 選択されている業務種別
        public string GyomuShubetuSelected
        {
            get
            {
                return _gyomuShubetuSelected;
            }
            set
            {
                // Any string is accepted, and nothing here checks it against GyomuShubetu.
                _gyomuShubetuSelected = value;
                OnPropertyChanged(() => GyomuShubetuSelected);
            }
        }
        // 申請日(string)
        public string ApplicationDate
        {
            get
            {
                // Computed from ApplicationDateValue on every read in the current culture's short
                // date format, so it always matches the DateTime value. The ApplicationDateValue
                // setter raises a notification only for its own name.
                return ApplicationDateValue.ToShortDateString();
            }
            private set
            {
                _applicationDate = ApplicationDateValue.ToShortDateString();
            }
        }
        // 申請日
        public DateTime ApplicationDateValue
        {
            get
            {
                return _applicationDateValue;
            }
            set
            {
                // Starts as DateTime.Now at construction, time part included. The text form above
                // shows only the date.
                _applicationDateValue = value;
                OnPropertyChanged(() => ApplicationDateValue);
            }
        }
        /// <summary>
        /// 記事/参照の検証有無ラジオボタンすべて。下のボタンのときは「記事/参照の存在チェック・実体チェックを行わない」
        /// </summary>
        public string KenshoModeAllDisp
        {
            get
            {
                return _kenshoModeAllDisp;
            }
            set
            {
                // Label text for the "all" option, paired with IsCheckedKenshoAll.
                _kenshoModeAllDisp = value;
                OnPropertyChanged(() => KenshoModeAllDisp);
            }
        }
        /// <summary>
        /// 記事/参照の検証有無ラジオボタンすべて
        /// </summary>
        public bool IsCheckedKenshoAll
        {
            get
            {
                return _isCheckedKenshoAll;
            }
            set
            {
                // Starts false, and this setter does not change IsCheckedKenshoLatest. Which
                // option of the pair is active is whatever the two flags hold.
                _isCheckedKenshoAll = value;
                OnPropertyChanged(() => IsCheckedKenshoAll);
            }
        }
        /// <summary>
        /// 記事/参照の検証有無ラジオボタン申請時最新。下のボタンのときは「記事/参照の存在チェック・実体チェックを行わない」
        /// </summary>
        public string KenshoModeLatestDisp
        {
            get
            {
                return _kenshoModeLatestDisp;
            }
            set
            {
                // Label text for the "latest at application" option, paired with
                // IsCheckedKenshoLatest.
                _kenshoModeLatestDisp = value;
                OnPropertyChanged(() => KenshoModeLatestDisp);
            }
        }
        /// <summary>
        /// 記事/参照の検証有無ラジオボタン申請時最新
        /// </summary>
        public bool IsCheckedKenshoLatest
        {
            get
            {
                return _isCheckedKenshoLatest;
            }
            set
            {
                // Starts false and is independent of IsCheckedKenshoAll in this class.
                _isCheckedKenshoLatest = value;
                OnPropertyChanged(() => IsCheckedKenshoLatest);
            }
        }
        /// <summary>
        /// PDF手作業検証要否ボタン必要
        /// </summary>
        public string PdfCheckDoDisp
        {
            get
            {
                return _pdfCheckDoDisp;
            }
            set
            {
                // Label text for the manual PDF check "required" option, paired with
                // IsCheckedPdfCheckDo.
                _pdfCheckDoDisp = value;
                OnPropertyChanged(() => PdfCheckDoDisp);
            }
        }
        /// <summary>
        /// PDF手作業検証要否ボタン必要
        /// </summary>
        public bool IsCheckedPdfCheckDo
        {
            get
            {
                return _isCheckedPdfCheckDo;
            }
            set
            {
                // Starts false, and setting it leaves IsCheckedPdfCheckDoNot unchanged.
                _isCheckedPdfCheckDo = value;
                OnPropertyChanged(() => IsCheckedPdfCheckDo);
            }
        }
        /// <summary>
        /// PDF手作業検証要否ボタン不要
        /// </summary>
        public string PdfCheckDoNotDisp
        {
            get
            {
                return _pdfCheckDoNotDisp;
            }
            set
            {
                // Label text for the manual PDF check "not required" option, paired with
                // IsCheckedPdfCheckDoNot.
                _pdfCheckDoNotDisp = value;
                OnPropertyChanged(() => PdfCheckDoNotDisp);
            }
        }
        /// <summary>
        /// PDF手作業検証要否ボタン不要
        /// </summary>
        public bool IsCheckedPdfCheckDoNot
        {
            get
            {
                return _isCheckedPdfCheckDoNot;
            }
            set
            {
                // Starts false and is independent of IsCheckedPdfCheckDo in this class.
                _isCheckedPdfCheckDoNot = value;
                OnPropertyChanged(() => IsCheckedPdfCheckDoNot);
            }
        }
        #endregion
        #endregion
    }
}
