namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 申請者検索区分 ※CV区分を参照：CESS0017
    /// </summary>
    public static class ApplicantSearchType
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0017";

        /// <summary>
        /// 申請者
        /// </summary>
        public static readonly string Applicant = "01";

        /// <summary>
        /// 製造販売業者
        /// </summary>
        public static readonly string MfRegistrant = "02";

        /// <summary>
        /// 日本管理監督者
        /// </summary>
        public static readonly string JpManager = "03";

        /// <summary>
        /// 相談者
        /// </summary>
        public static readonly string Consulter = "04";
    }
}
