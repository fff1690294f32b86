/*
 * Matches a string against a comma-separated list of candidates, either exactly or by substring.
 */
namespace lanvaRen.Validator.ValidateControl.Util
{
    public static class StringMatch
    {
        /// <summary>
        /// ターゲットとコンパリソンでマッチ要求に合致しているかのチェックのかーぱーです
        /// </summary>
        /// <returns>Yesの場合　完全一致チェック　Noの場合は部分一致チェック(対象文字列に"target"が含まれているかを判定)</returns>
        public static bool GetPerfectOrPartialMatch(this string target, string comparison, string matchType)
        {
            // A null target returns false before matchType is checked; any other target with an
            // unknown matchType throws on the first item, since Split always yields at least one
            // element.
            if (target == null) return false;
            var comList = comparison.Split(',');
            for (int i = 0; i < comList.Length; i++)
            {
                switch (matchType)
                {
                    case "Yes":
                        if (target == comList[i]) return true;
                        break;
                    case "No":
                        // An empty item, as from comparison "" or "a,,b", matches every target
                        // here.
                        if (target.Contains(comList[i])) return true;
                        break;
                    default:
                        throw new ValidationException(ValidationException.ExceptionType.ParameterError,
                            "完全一致、部分一致条件パラメータが正しく設定されていません。");
                }
            }
            return false;
        }
    }
}
