/*
 * Lists the check-function codes of category CESS0010 and groups three of them under a combined
 * message-check entry.
 */
using System.Collections.Generic;

namespace lanvaRen.Common.Constants
{
    /// <summary>
    /// Codes are compared as strings, e.g. '10', not as numbers.
    /// </summary>
    public static class CheckFuncType
    {

        /// <summary>
        /// 区分ID。
        /// </summary>
        public static readonly string ID = "CESS0010";

        /// <summary>
        /// コンポーネント（非依存）のチェック
        /// </summary>
        public static readonly string ComponentIndepend = "10";
        /// <summary>
        /// パース
        /// </summary>
        public static readonly string XmlParse = "20";
        /// <summary>
        /// ５１ データなしのみのチェック
        /// </summary>
        public static readonly string NoneData = "31";
        /// <summary>
        /// ５２ データ要素に対するチェック（単独）
        /// </summary>
        public static readonly string DataElement = "32";
        /// <summary>
        /// ５３ 論理チェック（単独）
        /// </summary>
        public static readonly string LogicalAlone = "33";

        /// <summary>
        /// コンポーネントに対するチェック（単独）
        /// </summary>
        public static readonly string ComponentPath = "40";
        /// <summary>
        /// [4.0]コンポーネント(単独)
        /// </summary>
        public static readonly string ComponentAlone = "50";
        /// <summary>
        /// [4.0]構造（コンポーネント間）(ライフサイクルあり)
        /// </summary>
        public static readonly string LogicalLifeCycle = "60";

        /// <summary>
        /// [4.0]ライフサイクル単位チェック（ライフサイクルあり）
        /// </summary>
        public static readonly string ComponentLifeCycle = "70";

        /// <summary>
        /// Grouping entry whose code 30 is not one of the codes above; Includes names the member
        /// codes it stands for.
        /// </summary>
        public static class MessageCheck
        {
            public static string Code = "30";
            /// <summary>
            /// Display name of the grouping, kept next to its code.
            /// </summary>
            public static string Name = "メッセージに対するチェック(単独)";

            /// <summary>
            /// Built from the outer fields, giving 31, 32 and 33; ComponentIndepend, XmlParse and
            /// the component and lifecycle codes are not members.
            /// </summary>
            public static List<string> Includes = new List<string>
            {
                CheckFuncType.NoneData,
                CheckFuncType.DataElement,
                CheckFuncType.LogicalAlone,
            };
        }
    }
}
