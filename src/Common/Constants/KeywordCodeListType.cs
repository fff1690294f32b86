namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// コード一覧の種別。
    /// </summary>
    public static class KeywordCodeListType
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0018";

        /// <summary>
        /// CV
        /// </summary>
        public static readonly int CV = 1;
        /// <summary>
        /// キーワード定義
        /// </summary>
        public static readonly int KeywordDefinition = 2;
    }
}
