namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// CV Definition for JpStudyDataCategory. 
    /// </summary>
    public static class JpStudyDataCategory
    {
        /// <summary>
        /// GetDescription("2.16.840.1.113883.3.989.5.1.3.3.1.10")
        /// </summary>
        public static readonly string OID = "2.16.840.1.113883.3.989.5.1.3.3.1.10";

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
            /// CDISC準拠（単一申請）
            /// jp_cdisc_single
            /// </summary>
            public static readonly string JpCdiscSingle = "jp_cdisc_single";

            /// <summary>
            /// CDISC準拠（統合申請）
            /// jp_cdisc_integrated
            /// </summary>
            public static readonly string JpCdiscIntegrated = "jp_cdisc_integrated";

            /// <summary>
            /// CDISC非準拠（単一・統合共通）
            /// jp_not_cdisc
            /// </summary>
            public static readonly string JpNotCdisc = "jp_not_cdisc";
        }
        #endregion CodeValues

    }
}
