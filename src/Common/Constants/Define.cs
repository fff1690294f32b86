namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// LifeCycleType関連の定数
    /// </summary>
    public static class LifeCycleType
    {
        /// <summary>ID</summary>
        public readonly static string ID = "CEV40004";

        /// <summary>共通</summary>
        public readonly static int Common = 1;

        /// <summary>GALLARIA</summary>
        public readonly static int GALLARIA = 2;
    }

    /// <summary>
    /// Edition関連の定数
    /// </summary>
    public static class Edition
    {
        /// <summary>ID</summary>
        public readonly static string ID = "CEV40003";

        /// <summary>初版</summary>
        public readonly static int Shoban = 1;

        /// <summary>改訂</summary>
        public readonly static int Kaitei = 2;
    }

    /// <summary>
    /// PdfAnnotaionCheck関連の定数
    /// </summary>
    public static class PdfAnnotaionCheck
    {
        /// <summary>ID</summary>
        public readonly static string ID = "CEV40002";

        /// <summary>する</summary>
        public readonly static int Do = 1;

        /// <summary>しない</summary>
        public readonly static int DoNot = 2;
    }

    /// <summary>
    /// KenshoMode関連の定数
    /// </summary>
    public static class KenshoMode
    {
        /// <summary>ID</summary>
        public readonly static string ID = "CEV40001";

        /// <summary>全検証</summary>
        public readonly static int All = 1;

        /// <summary>最新ルールによる検証</summary>
        public readonly static int Latest = 2;
    }
}
