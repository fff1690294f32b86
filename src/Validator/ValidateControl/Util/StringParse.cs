/*
 * Integer parsing helpers and a membership test for strings.
 */
using System.Linq;

namespace lanvaRen.Validator.ValidateControl.Util
{
    public static class StringParse
    {
        /// <summary>
        /// 文字列のint変換拡張メソッドです。
        /// 最終提出時と前回提出時の背番号の差を取る際に、正常にマージ出来ない場合等に例外を投げる。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int ToIntOrThrowException(this string str)
        {
            if (int.TryParse(str, out var num)) return num;
            throw new ValidationException(ValidationException.ExceptionType.ParseFailed, "Intパースに失敗しました。");
        }

        /// <summary>
        /// intパースを試み、失敗したら-1を返す
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int ToIntOrDefault(this string str)
        {
            // "-1" also parses to -1, so callers cannot tell a failed parse from that value.
            if (int.TryParse(str, out var num)) return num;
            return -1;
        }
        
        public static bool IsAny(this string self, params string[] values)
        {
            // Uses string equality against each value; with no values the result is false.
            return values.Any(c => c == self);
        }
    }
}
