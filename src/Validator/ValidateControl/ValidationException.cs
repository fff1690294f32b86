/*
 * Exception that carries an ExceptionType category with its message, readable through Type;
 * SingleValidation raises it with Others when no check rule is in effect.
 */
using System;

namespace lanvaRen.Validator.ValidateControl
{
    public class ValidationException : Exception
    {

        public enum ExceptionType
        {
            DbAccessFailed,
            ParseFailed,
            ParameterError,
            Others,
        };

        protected ExceptionType _type;
        public ValidationException(ExceptionType type, string msg) : base(msg)
        {
            _type = type;
        }
        public ExceptionType Type
        { get { return _type; } }		//例外作成時に渡したtype
    }
}
