using System.Collections.Generic;

namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// オフライン処理。
    /// </summary>
    public static class OfflineStatus
    {
        /// <summary>
        /// 処理待ち。
        /// </summary>
        public static readonly string Waiting = "00";

        /// <summary>
        /// 処理中。
        /// </summary>
        public static readonly string Processing = "01";

        /// <summary>
        /// 完了。
        /// </summary>
        public static readonly string Completed = "02";

        /// <summary>
        /// エラー。
        /// </summary>
        public static readonly string Error = "03";

        /// <summary>
        /// オフライン処理ステータスの辞書。
        /// </summary>
        public static readonly Dictionary<string, string> StatusName = new Dictionary<string, string>()
        {
            {Waiting, "処理中" },
            {Processing, "処理中" },
            {Completed, "完了" },
            {Error, "エラー" },
        };
    }
}
