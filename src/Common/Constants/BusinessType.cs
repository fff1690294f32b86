namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 業区分 ※CV区分を参照：CESS0004
    /// </summary>
    public static class BusinessType
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0004";

        /// <summary>
        /// 新医薬品
        /// </summary>
        public static readonly string NewDrug = "01";

        /// <summary>
        /// ジェネリック医薬品
        /// </summary>
        public static readonly string GenericDrug = "02";

        /// <summary>
        /// 上記以外
        /// </summary>
        public static readonly string Other = "05";

        /// <summary>
        /// 再生医療等製品（自家培養軟骨等）
        /// </summary>
        public static readonly string Regenerative = "08";
    }
}
