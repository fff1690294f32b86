/*
 * Reads one DataRow column into a nullable .NET value, giving null for DBNull instead of a
 * conversion error. Each getter tests the cell for DBNull before converting it. GetColumnBoolEx
 * passes the cell's text to ToBoolean, and GetColumnDateTimeEx parses text with the same timestamp
 * pattern the CSV mappers use.
 */
using System;
using System.Data;

namespace lanvaRen.DB.Extend.DataTable
{
    public static class DataRowExt
    {
        /// <summary>
        /// データ行のDBNULLを考慮した取得処理
        /// </summary>
        /// <param name="own">object</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>値</returns>
        public static string GetColumnRawValueEx(this DataRow own, string columnName)
        {
            // An unknown columnName makes the DataRow indexer throw ArgumentException, so it never
            // yields null.
            string retVal = null;

            if (! (own[columnName] is System.DBNull))
            {
                retVal = own[columnName].ToString();
            }

            return retVal;

        }

        /// <summary>
        /// データ行のDBNULLを考慮した取得処理
        /// </summary>
        /// <param name="own">object</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>値</returns>
        public static decimal? GetColumnDecimalEx(this DataRow own, string columnName)
        {
            decimal? retVal = null;

            if (!(own[columnName] is System.DBNull))
            {
                // Convert.ToDecimal accepts numeric types and numeric strings, but an empty or
                // non-numeric string throws FormatException rather than returning null.
                retVal = Convert.ToDecimal(own[columnName]);
            }

            return retVal;

        }
        /// <summary>
        /// データ行のDBNULLを考慮した取得処理
        /// </summary>
        /// <param name="own">object</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>値</returns>
        public static DateTime? GetColumnDateTimeEx(this DataRow own, string columnName)
        {
            DateTime? retVal = null;

            if (!(own[columnName] is System.DBNull))
            {
                // A typed DateTime cell is returned as is and a string cell is parsed, while a
                // cell of any other type falls through and yields null.
                if(own[columnName] is System.DateTime)
                {
                    var value = (System.DateTime)own[columnName];
                    retVal = value; 
                }
                else
                {
                    var value = own[columnName] as string;
                    if (value != null)
                    {
                      
                        // The text must match the pattern exactly, including three fractional
                        // digits, so a value ending at whole seconds throws FormatException; the
                        // null provider means the current culture is used.
                        retVal = DateTime.ParseExact(value, "yyyy-MM-dd HH:mm:ss.fff", null);
                    }
                }
            }

            return retVal;

        }

        /// <summary>
        /// データ行のDBNULLを考慮した取得処理
        /// </summary>
        /// <param name="own">object</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>値</returns>
        public static int? GetColumnIntEx(this DataRow own, string columnName)
        {
            int? retVal = null;

            if (!(own[columnName] is System.DBNull))
            {
                // Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5
                // gives 2 and 3.5 gives 4, and it throws OverflowException outside the Int32
                // range.
                retVal = Convert.ToInt32(own[columnName]);
            }

            return retVal;

        }

        /// <summary>
        /// データ行のDBNULLを考慮した取得処理
        /// </summary>
        /// <param name="own">object</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>値</returns>
        public static bool? GetColumnBoolEx(this DataRow own, string columnName)
        {
            bool? retVal = null;

            if (!(own[columnName] is System.DBNull))
            {
                retVal = ToBoolean(own[columnName].ToString());
            }

            return retVal;

        }

        /// <summary>
        /// bool型変換（"true" または "1" を真と判定する）
        /// </summary>
        /// <param name="value">bool文字列</param>
        /// <returns>bool値</returns>
        public static bool? ToBoolean(string value)
        {
            // Only trimmed text equal to true in any letter case, or exactly 1, gives true. Any
            // other text, such as yes or 0, gives false, so the result is never null despite the
            // nullable return type.
            var retVal = false;

            // 大文字小文字無視で判定
            if (value.Trim().ToLower() == "true" || value.Trim() == "1")
            {
                retVal = true;
            }

            return retVal;

        }

        /// <summary>
        /// データ行のDBNULLを考慮した取得処理
        /// </summary>
        /// <param name="own">object</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>値</returns>
        public static byte[] GetColumnObjectEx(this DataRow own, string columnName)
        {
            byte[] retVal = null;

            if (!(own[columnName] is System.DBNull))
            {
                // This is a cast, not a conversion, so a cell holding anything other than a byte
                // array throws InvalidCastException.
                retVal = (byte[])own[columnName];
            }

            return retVal;

        }
    }
}
