/*
 * Defines the numeric validation-result codes and pairs each with an error level used to pick the
 * worst result. Codes and levels differ: NG is code 3 but level 5, Warning code 4 level 3,
 * Confirmation code 6 level 4, so ranking must go through ErrorLevel, not the code. OKInformation
 * is a separate display label with no code.
 */
using System.Collections.Generic;
using System.Linq;

namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// 検証結果 ※CV区分を参照：CESS0007
    /// </summary>
    public static class ValidationResult
    {
        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0007";

        public static readonly int OK = 1;
        public static readonly int Information = 2;
        public static readonly int NG = 3;
        public static readonly int Warning = 4;
        public static readonly int Error = 5;
        public static readonly int Confirmation = 6;
        public static readonly string OKInformation = "OK（Informationあり）";

        /// <summary>
        /// Linear search of VOs.List; a null or unknown code returns null.
        /// </summary>
        public static VO GetVO(int? validationResult) => VOs.List.Find(vo => vo.Type == validationResult);
        
        // ただし、Confirmation というステータスは引き続き、最悪値の判定に残しておく。
        public static class VOs
        {
            public static readonly VO OK = new VO(ValidationResult.OK, 1, "OK");
            public static readonly VO Information = new VO(ValidationResult.Information, 2, "Information");
            public static readonly VO Warning = new VO(ValidationResult.Warning, 3, "Warning");
            public static readonly VO Confirmation = new VO(ValidationResult.Confirmation, 4, "Confirmation");
            public static readonly VO NG = new VO(ValidationResult.NG, 5, "NG");
            public static readonly VO Error = new VO(ValidationResult.Error, 6, "Error");
            public static readonly List<VO> List = new List<VO> { OK, Information, Warning, Confirmation, NG, Error };

            /// <summary>
            /// worstVO starts at the lowest level (OK) and only rises; an empty list returns OK,
            /// and an unknown code makes GetVO return null so the comparison throws. Example: [1,
            /// 4, 3] rises to Warning, then to NG.
            /// </summary>
            public static VO GetWorst(List<int> validationResults)
            {
                var ordered = List.OrderBy(vr => vr.ErrorLevel);
                var worstVO = ordered.First();
                var bestVO = ordered.Last();
                foreach (int v in validationResults)
                {
                    var q = GetVO(v);
                    if (worstVO.ErrorLevel < q.ErrorLevel)
                    {
                        worstVO = q;
                    }
                    // bestVO holds the highest level (Error), so once reached nothing later can
                    // raise it and the loop stops.
                    if (worstVO.ErrorLevel == bestVO.ErrorLevel)
                    {
                        break;
                    }
                }
                return worstVO;
            }
        }

        public class VO
        {
            public VO(int type, int errorLevel, string name)
            {
                Type = type;
                ErrorLevel = errorLevel;
                Name = name;
            }

            public int Type { get; }
            public int ErrorLevel { get; }
            public string Name { get; }
        }
    }
}
