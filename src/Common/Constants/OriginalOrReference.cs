/*
 * Converts JpSubmission code strings to the numeric original and reference codes of category
 * CESS0003; BizDomain is an alias of JpSubmission.Codes here.
 */
using BizDomain = lanvaRen.Common.Constants.CV.JpSubmission.Codes;


namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 初回・参照の割付。
    /// </summary>
    public static class OriginalOrReference
    {
        /// <summary>
        /// Example: 'jp_original' gives 1, 'jp_reference' gives 2; 'jp_other', null or any other
        /// string gives null.
        /// </summary>
        public static int? ConvertCode(string code)
        {
            if (code == BizDomain.JpOriginal)
            {
                return Original;
            }

            if (code == BizDomain.JpReference)
            {
                return Reference;
            }

            return (int?)null;
        }

        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0003";

        /// <summary>
        /// 初回
        /// </summary>
        public static readonly int Original = 1;

        /// <summary>
        /// 参照
        /// </summary>
        public static readonly int Reference = 2;
    }
}
