using System;
using System.Runtime.InteropServices;

namespace CsvHelper
{
    /// <summary>
    /// Triggered on a bad data discovery for reading CSV.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class BadDataException : CsvHelperException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BadDataException" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public BadDataException(ReadingContext context)
            : base(context) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BadDataException" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="message">The message that describes the error.</param>
        public BadDataException(ReadingContext context, string message)
            : base(context, message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BadDataException" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the
        /// <paramref name="innerException" /> parameter is not null, the current exception is raised in a catch
        /// block that handles the inner exception..</param>
        public BadDataException(ReadingContext context, string message, Exception innerException)
            : base(context, message, innerException) { }

    }
}
