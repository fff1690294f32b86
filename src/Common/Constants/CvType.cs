namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 種別（CV） ※CV区分を参照：CESS0016
    /// </summary>
    public static class CvType
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0016";

        /// <summary>
        /// キーワード
        /// </summary>
        public static readonly int Keyword = 1;

        /// <summary>
        /// キーワード定義
        /// </summary>
        public static readonly int KeywordDefinition = 2;

        /// <summary>
        /// その他
        /// </summary>
        public static readonly int Other = 3;
    }
}
