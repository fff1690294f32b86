using log4net.Util;

namespace log4net
{
    /// <summary>
    /// The log4net Logical Thread Context.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The Logical Thread Context provides a location to store 
    /// per thread data that is not visible to other threads.
    /// Unlike the <see cref="ThreadContext"/> the<see cref="LogicalThreadContext"/>
    /// can flow across asynchronous calls.
    /// </para>
    /// </remarks>
    public sealed class LogicalThreadContext
    {
        #region Private Constructors

        // Private Constructor to prevent instances
        // All methods and properties should be static
        private LogicalThreadContext()
        {
        }

        #endregion Private Constructors

        #region Public Static Properties

        /// <summary>
        /// The thread properties map
        /// </summary>
        /// <remarks>
        /// <para>
        /// The Logical Thread Context properties instance for the current thread.
        /// </para>
        /// </remarks>
        public static LogicalThreadContextProperties Properties
        {
            // The same static instance is returned on every call. The docs here describe its
            // contents as per current logical thread.
            get { return s_properties; }
        }

        private static readonly LogicalThreadContextProperties s_properties = new LogicalThreadContextProperties();

        /// <summary>
        /// The thread stacks
        /// </summary>
        /// <remarks>
        /// <para>
        /// The Logical Thread Context stacks instance for the current thread.
        /// </para>
        /// </remarks>
        public static LogicalThreadContextStacks Stacks
        {
            get { return s_stacks; }
        }

        /// <summary>
        /// Static field initializers run in textual order. s_properties must stay declared above
        /// this line, or the stacks would be built with null.
        /// </summary>
        private static readonly LogicalThreadContextStacks s_stacks = new LogicalThreadContextStacks(s_properties);

        #endregion Public Static Properties
    }
}
