namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 語彙名称 　※CV区分を参照：CESS0020
    /// </summary>
    public static class Vocabulary
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0020";

        /// <summary>
        /// ICH
        /// </summary>
        public static readonly int ICH = 1;

        /// <summary>
        /// JP
        /// </summary>
        public static readonly int JP = 2;

        /// <summary>
        /// GALLARIA
        /// </summary>
        public static readonly int GALLARIA = 3;
    }
}
