using System;

namespace lanvaRen.Tool
{
    /// <summary>
    /// ツール内例外
    /// </summary>
    public class ToolException : Exception
    {
        /// <summary>例外種別</summary>
        protected ExceptionType _type;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="type">例外種別</param>
        /// <param name="msg">メッセージ</param>
        public ToolException(ExceptionType type, string msg) : base(msg)
        {
            // The type is fixed at construction; callers such as the update worker use Cancel to
            // tell a stopped run from a failure.
            _type = type;
        }

        /// <summary>例外種別</summary>
        public ExceptionType Type => _type;

        /// <summary>
        /// 例外種別定義
        /// </summary>
        public enum ExceptionType
        {
            /// <summary>中止</summary>
            Cancel = 0,
        }
    }
}
