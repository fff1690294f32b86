namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// CV Definition for JpAnalysisType. 
    /// </summary>
    public static class JpAnalysisType
    {
        /// <summary>
        /// GetDescription("2.16.840.1.113883.3.989.5.1.3.3.1.11")
        /// </summary>
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.11";

        #region CodeValues
        /// <summary>
        /// CodeValues
        /// </summary>
        public static class Codes
        {
            /// <summary>
            /// その他
            /// jp_other
            /// </summary>
            public static readonly string JpOther = "jp_other";

            /// <summary>
            /// 安全性
            /// jp_sts
            /// </summary>
            public static readonly string JpSts = "jp_sts";

            /// <summary>
            /// 薬物動態
            /// jp_pop
            /// </summary>
            public static readonly string JpPop = "jp_pop";

            /// <summary>
            /// 母集団PK解析
            /// jp_pbpk
            /// </summary>
            public static readonly string JpPbpk = "jp_pbpk";

            /// <summary>
            /// その他（CP対象）
            /// jp_other_cp
            /// </summary>
            public static readonly string JpOtherCp = "jp_other_cp";

            /// <summary>
            /// 個別報告等（CP非対象）
            /// jp_non_cp
            /// </summary>
            public static readonly string JpNonCp = "jp_non_cp";
        }
        #endregion CodeValues

    }
}
