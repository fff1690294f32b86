namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 要素に対する操作（operation属性）　※CV区分を参照：CESS0015
    /// </summary>
    public static class Operation
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0015";

        /// <summary>
        /// operation可
        /// </summary>
        public static readonly int Operable = 1;

        /// <summary>
        /// operation不可
        /// </summary>
        public static readonly int Inoperable = 2;
    }
}
