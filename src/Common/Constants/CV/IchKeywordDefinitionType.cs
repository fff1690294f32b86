/*
 * Holds the OID of the ICH keyword-definition-type code list and its code strings.
 */
namespace lanvaRen.Common.Constants.CV
{
    /// <summary>
    /// キーワード定義タイプ。
    /// </summary>
    public static class IchKeywordDefinitionType
    {
        public static readonly string OID = "2.16.840.1.113883.3.989.2.2.1.5";

        /// <summary>
        /// Codes follow the pattern ich_keyword_type_N with N from 1 to 14, but 9 has no entry
        /// here, so N is not a contiguous index.
        /// </summary>
        public static class Codes
        {
            /// <summary>
            /// Field names echo those in KeywordType, but the strings differ, so values from the
            /// two sets cannot be compared directly.
            /// </summary>
            public static readonly string Indication = "ich_keyword_type_1";
            public static readonly string Substance = "ich_keyword_type_2";
            public static readonly string Manufacturer = "ich_keyword_type_3";
            public static readonly string Product = "ich_keyword_type_4";
            public static readonly string DosageForm = "ich_keyword_type_5";
            public static readonly string Excipient = "ich_keyword_type_6";
            public static readonly string Container = "ich_keyword_type_7";
            public static readonly string StudyIdStudyTitle = "ich_keyword_type_8";
            public static readonly string SiteId = "ich_keyword_type_10";
            public static readonly string GroupTitle = "ich_keyword_type_11";
            public static readonly string Facility = "ich_keyword_type_12";
            public static readonly string Component = "ich_keyword_type_13";
            public static readonly string Descriptor = "ich_keyword_type_14";
        }
    }
}
