/*
 * Holds a fixed set of four values, all assigned once in the constructor and exposed through
 * get-only properties, so an instance never changes after creation.
 */
namespace lanvaRen.Validator.Report.EctdStructureReport
{
    class KeywordType
    {
        #region Property
        public string ColumnName { get; }
        public int KeywordCodeListType { get; }
        public string CodeSystem { get; }
        public string Code { get; }
        #endregion

        #region Constructor
        /// <summary>
        /// The code argument may be omitted, leaving Code null; no argument is checked, so any
        /// field can be null.
        /// </summary>
        public KeywordType(string columnName, int keywordCodeListType, string codeSystem, string code = null)
        {
            ColumnName = columnName;
            KeywordCodeListType = keywordCodeListType;
            CodeSystem = codeSystem;
            Code = code;
        }
        #endregion
    }
}
