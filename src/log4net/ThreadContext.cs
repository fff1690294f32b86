using log4net.Util;

namespace log4net
{
    /// <summary>
    /// The log4net Thread Context.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The Thread Context provides a location to store per thread data
    /// that is not visible to other threads.
    /// </para>
    /// </remarks>
    public sealed class ThreadContext
    {
        #region Private Constructors

        // Private Constructor to prevent instances
        // All methods and properties should be static
        private ThreadContext()
        {
        }

        #endregion Private Constructors

        #region Public Static Properties

        /// <summary>
        /// The thread properties map
        /// </summary>
        /// <remarks>
        /// <para>
        /// The Thread Context properties instance for the current thread.
        /// </para>
        /// </remarks>
        public static ThreadContextProperties Properties
        {
            // The same static instance is returned on every call. The docs here describe its
            // contents as per current thread.
            get { return s_properties; }
        }

        private static readonly ThreadContextProperties s_properties = new ThreadContextProperties();

        /// <summary>
        /// The thread stacks
        /// </summary>
        /// <remarks>
        /// <para>
        /// The Thread Context stacks instance for the current thread.
        /// </para>
        /// </remarks>
        public static ThreadContextStacks Stacks
        {
            get { return s_stacks; }
        }

        /// <summary>
        /// Static field initializers run in textual order. s_properties must stay declared above
        /// this line, or the stacks would receive null.
        /// </summary>
        private static readonly ThreadContextStacks s_stacks = new ThreadContextStacks(s_properties);

        #endregion Public Static Properties
    }
}
