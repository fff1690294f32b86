namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 必須任意 ※CV区分を参照：CESS0011
    /// </summary>
    public static class Optionality
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0011";

        /// <summary>
        /// 必須
        /// </summary>
        public static readonly int Require = 1;

        /// <summary>
        /// 任意
        /// </summary>
        public static readonly int Optional = 2;
    }
}
