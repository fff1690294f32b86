namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 申請対象 ※CV区分を参照：CESS0021
    /// </summary>
    public static class ApplicationTarget
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0021";

        /// <summary>
        /// 共通
        /// </summary>
        public static readonly int Common = 1;

        /// <summary>
        /// GALLARIA
        /// </summary>
        public static readonly int GALLARIA = 2;
    }
}
