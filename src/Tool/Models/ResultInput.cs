using lanvaRen.Tool.Util;
using System;

namespace lanvaRen.Tool.Models
{
    /// <summary>
    /// 検証結果出力入力
    /// </summary>
    public class ResultInput
    {
        /// <summary>
        /// eCTD受付番号
        /// </summary>
        public string EctdUketsukeBango { get; set; }

        /// <summary>
        /// 連番
        /// </summary>
        public int Renban { get; set; }

        /// <summary>
        /// 業務種別
        /// </summary>
        public string GyomuShubetu { get; set; }

        /// <summary>
        /// 申請年月日
        /// </summary>
        public DateTime? ApplicationDate { get; set; }

        /// <summary>
        /// 申請年月日表示用
        /// </summary>
        public string ApplicationDateDisplay
        {
            get
            {
                // The display properties are computed on every read, so they follow later changes
                // to ApplicationDate, KenshoMode and DoPdfCheck.
                return CharactorConversion.DatetimeToString(ApplicationDate);
            }
        }

        /// <summary>
        /// 検証モード
        /// </summary>
        public bool KenshoMode { get; set; }

        /// <summary>
        /// 検証モード表示用
        /// </summary>
        public string KenshoModeDisplay
        {
            get
            {
                return Define.GetKenshoModeName(KenshoMode);
            }
        }

        /// <summary>
        /// pdfファイルを目視で確認するか
        /// </summary>
        public bool DoPdfCheck { get; set; }

        /// <summary>
        /// DoPdfCheck表示用
        /// </summary>
        public string DoPdfCheckDisplay
        {
            get
            {
                return Define.GetPdfCheckName(DoPdfCheck);
            }
        }


        /// <summary>
        /// 検証結果出力入力の構築
        /// </summary>
        /// <param name="ectdUketsuBango">eCTD受付番号</param>
        /// <param name="renban">連番</param>
        /// <param name="gyomuShubetu">業務種別</param>
        /// <param name="applicationDate">申請年月日</param>
        /// <param name="kenshoMode">検証モード</param>
        /// <param name="doPdfCheck">pdfファイルを目視で確認するか</param>
        public ResultInput(string ectdUketsuBango, int renban, string gyomuShubetu, string applicationDate, bool kenshoMode, bool doPdfCheck)
        {
            // Arguments are stored without checks, and null strings stay null.
            this.EctdUketsukeBango = ectdUketsuBango;
            this.Renban = renban;
            this.GyomuShubetu = gyomuShubetu;
            // The date arrives as a string and is converted only here; setting ApplicationDate
            // later does not go through this conversion.
            this.ApplicationDate = CharactorConversion.ToDateTime(applicationDate);
            this.KenshoMode = kenshoMode;
            this.DoPdfCheck = doPdfCheck;
        }

    }
}
