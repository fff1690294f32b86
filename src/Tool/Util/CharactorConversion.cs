/*
 * Static converters used by screen input. Each one reports bad input by returning an empty string,
 * null or zero instead of throwing.
 */
using System;

namespace lanvaRen.Tool.Util
{
    /// <summary>
    /// 文字変換クラス
    /// </summary>
    public class CharactorConversion
    {
        /// <summary>
        /// eCTD格納フォルダから受付番号を抽出
        /// </summary>
        /// <param name="path">eCTD格納フォルダ</param>
        /// <return>受付番号</return>
        public static string GetReceptionNumber(string path)
        {
            decimal value;
            // Only the last backslash-separated segment is parsed, so a trailing backslash leaves
            // an empty segment and the result is an empty string.
            string[] pathArray = path.Split('\\');
            // Example: a folder ending in "\00123" parses to 123 and returns "123", dropping the
            // leading zeros. The parse follows decimal.TryParse's default style and the current
            // culture.
            var checkDate = decimal.TryParse(pathArray[pathArray.Length - 1], out value);
            if (checkDate == false)
            {
                return string.Empty;
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// string型 => Datetime型に変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns> 対象データがDateTime型の場合はDateTime型で,
        ///  nullの場合はnullで返却する　</returns>
        public static DateTime? ToDateTime(string value)
        {
            DateTime result;
            // Null, empty or unparseable text yields null. The parse uses the current culture's
            // date formats.
            bool checkDate = DateTime.TryParse(value, out result);
            if (checkDate == false)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Datetime型 => stringに変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns> 対象データがDateTime型の場合はString型で,
        ///  nullの場合は空白で返却する　</returns>
        public static string DatetimeToString(DateTime? value)
        {
            if (value.HasValue)
            {
                var result = value.Value;
                // The time part is dropped, and ToShortDateString formats the date in the current
                // culture's short pattern.
                result = result.Date;
                return result.ToShortDateString();
            }
            else
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// string型をint型に変換
        /// </summary>
        /// <param name="value"></param>
        /// <returns>数値型または0 </returns>
        public static int StringToInt(string value)
        {
            int result;
            // TryParse leaves result at 0 on failure, so "abc", null and "0" all return 0.
            int.TryParse(value, out result);
            return result;
        }
    }
}
