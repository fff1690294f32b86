namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// Keys are strings that are numbered but have gaps, such as 8 to 10 and 13 to 40, and cannot
    /// be treated as a dense range.
    /// </summary>
    public static class ConstantType
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0022";

        /// <summary>
        /// パスワード変更失敗試行回数。
        /// </summary>
        public static readonly string RevokeCount = "1";

        /// <summary>
        /// パスワード有効期間。
        /// </summary>
        public static readonly string PasswordEffectiveDays = "2";

        /// <summary>
        /// 表示ページ数。
        /// </summary>
        public static readonly string DisplayCountPages = "3";

        /// <summary>
        /// システムログリスト表示件数上限。
        /// </summary>
        public static readonly string SystemlogDisplayCountMax = "4";

        /// <summary>
        /// 申請履歴一覧表示件数上限。
        /// </summary>
        public static readonly string ApplicationDisplayCountMax = "5";

        /// <summary>
        /// 資料一覧表示件数上限。
        /// </summary>
        public static readonly string DocumentDisplayCountMax = "6";

        /// <summary>
        /// 資料あるいは資料履歴情報の一覧1ページ表示件数。
        /// </summary>
        public static readonly string ListDisplayCountPage = "7";

        /// <summary>
        /// 申請者情報の一覧表示件数。
        /// </summary>
        public static readonly string ApplicantDisplayCountMax = "11";

        /// <summary>
        /// 閲覧者情報の一覧表示件数。
        /// </summary>
        public static readonly string ViewUserDisplayCountMax = "12";

        /// <summary>
        /// 授受コメント情報一覧1ページ表示件数。
        /// </summary>
        public static readonly string CommentListDisplayCountPage = "41";

        /// <summary>
        /// 授受コメント情報一覧表示文字数。
        /// </summary>
        public static readonly string CommentListDisplayCharsCount = "42";

        /// <summary>
        /// 授受コメント取込上限警告。
        /// </summary>
        public static readonly string CommentImportWarning = "43";

        /// <summary>
        /// 授受コメント取出上限警告。
        /// </summary>
        public static readonly string CommentExportWarning = "44";

        /// <summary>
        /// Acrobat起動上限警告。
        /// </summary>
        public static readonly string AcrobatWarning = "45";

        /// <summary>
        /// 授受コメントエラー発生回数閾値。
        /// </summary>
        public static readonly string CommentError = "46";

        /// <summary>
        /// 授受コメントエンドユーザ起因閾値。
        /// </summary>
        public static readonly string CommentOrError = "47";

        /// <summary>
        /// 授受コメント検索上限値。
        /// </summary>
        public static readonly string CommentSearchMax = "48";

        /// <summary>
        /// 授受コメント標準検索上限値。
        /// </summary>
        public static readonly string CommentSearchMaxSecond = "49";

        /// <summary>
        /// 授受コメント検索件数表示閾値。
        /// </summary>
        public static readonly string CommentSearchWarning = "50";
        /// <summary>
        /// 授受コメントAdobe接続先バージョン。
        /// </summary>
        public static readonly string CommentAddonClientVersion = "51";
    }
}
