using System;

namespace lanvaRen.Validator.XmlControl
{
    /// <summary>
    /// Domanin model 操作異常
    /// </summary>
    public class XmlBaseException : Exception
    {


        /// <summary>
        /// 異常種別
        /// </summary>
        protected ExceptionType _type;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type"></param>
        /// <param name="msg"></param>
        public XmlBaseException(ExceptionType type, string msg) : base(msg)
        {
            // The type lets callers tell database, configuration and other failures apart without
            // parsing the message.
            this._type = type;
        }


        /// <summary>
        /// 異常種別
        /// </summary>
        public ExceptionType Type
        {
            get { return this._type; }
        }


        /// <summary>
        /// 異常種別
        /// </summary>
        public enum ExceptionType
        {
            /// <summary>
            /// DB操作異常
            /// </summary>
            DbAccessFailed,
            /// <summary>
            /// configファイル操作異常
            /// </summary>
            ConfigError,
            /// <summary>
            /// その他異常
            /// </summary>
            Others,
            
        }
    }
    

}
