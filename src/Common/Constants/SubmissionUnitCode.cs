/*
 * Converts submission-unit codes between the numbers 1 to 3 and their 'jp_' strings, in both
 * directions, throwing on anything else.
 */
using System;

namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// SubmissionUnitコード。
    /// </summary>
    public static class SubmissionUnitCode
    {
        /// <summary>
        /// その他。
        /// </summary>
        public static readonly int OTHER = 1;

        /// <summary>
        /// その他。
        /// </summary>
        public static readonly string OTHER_VALUE = "jp_other";

        /// <summary>
        /// CTD。
        /// </summary>
        public static readonly int CTD = 2;

        /// <summary>
        /// CTD。
        /// </summary>
        public static readonly string CTD_VALUE = "jp_ctd";

        /// <summary>
        /// 回答等。
        /// </summary>
        public static readonly int RESPONSE = 3;

        /// <summary>
        /// 回答等。
        /// </summary>
        public static readonly string RESPONSE_VALUE = "jp_response";


        /// <summary>
        /// Example: 2 gives 'jp_ctd', 3 gives 'jp_response'; the checks compare against static
        /// readonly fields, which cannot be switch case labels.
        /// </summary>
        public static string Convert(int code)
        {
            if (code == OTHER)
            {
                return OTHER_VALUE;
            }
            if (code == CTD)
            {
                return CTD_VALUE;
            }
            if (code == RESPONSE)
            {
                return RESPONSE_VALUE;
            }

            // Unlike LifeCycleHelper, an unknown number such as 0 throws here instead of giving
            // null.
            throw new ApplicationException($"想定外のSUBMISSIONUNIT CODE:{code}");
        }

        /// <summary>
        /// Matches are exact and case-sensitive: 'JP_CTD' and null both reach the throw.
        /// </summary>
        public static int Convert(string value)
        {
            if (value == OTHER_VALUE)
            {
                return OTHER;
            }
            if (value == CTD_VALUE)
            {
                return CTD;
            }
            if (value == RESPONSE_VALUE)
            {
                return RESPONSE;
            }

            // The message appends the value; a null value leaves that part empty.
            throw new ApplicationException("想定外のSUBMISSIONUNIT CODE:" + value);
        }
    }
}
