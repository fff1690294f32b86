namespace log4net
{
    /// <summary>
    /// The log4net Mapped Diagnostic Context.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A convenience class for the <see cref="ThreadContext"/> properties map.
    /// </para>
    /// <para>
    /// The MDC class is similar to the <see cref="NDC"/> class except that it is
    /// based on a map instead of a stack and replaces the obsolete NDC class.
    /// </para>
    /// </remarks>
    /// <seealso cref="ThreadContext" />
    public sealed class MDC 
    {
        #region Private Constructors

        // Prevent instances being created. 
        // All methods and properties are static
        private MDC()
        {
        }

        #endregion Private Constructors

        #region Public Static Methods

        /// <summary>
        /// Gets the context value for the key.
        /// </summary>
        /// <param name="key">The key to lookup in the MDC.</param>
        /// <returns>The value for the key in the thread MDC.</returns>
        /// <remarks>
        /// <para>
        /// Get the context value for the specified <paramref name="key"/>.
        /// </para>
        /// <para>
        /// Each thread has its own thread MDC that is merged
        /// with the current <see cref="GlobalContext"/> and <see cref="ThreadContext"/>
        /// before the event is logged on the calling thread.
        /// </para>
        /// </remarks>
        public static string Get(string key)
        {
            object val = ThreadContext.Properties[key];
            if (val == null)
            {
                // A stored null returns null here instead of throwing from ToString.
                return null;
            }
            else
            {
                // The stored value is typed object, so values put in ThreadContext.Properties by
                // other code come back as their ToString text, not the original object.
                return val.ToString();
            }
        }

        /// <summary>
        /// Add a context value with the key specified.
        /// </summary>
        /// <param name="key">The key to store the value under in the thread context</param>
        /// <param name="value">The context value to store.</param>
        /// <remarks>
        /// <para>
        /// Each thread has its own thread context that is merged
        /// with the current <see cref="GlobalContext"/> and <see cref="ThreadContext"/>
        /// before the event is logged on the calling thread.
        /// </para>
        /// </remarks>
        public static void Set(string key, string value)
        {
            // MDC keeps no map of its own. This writes the ThreadContext properties, so
            // ThreadContext.Properties, Remove and Clear all see and affect it.
            ThreadContext.Properties[key] = value;
        }

        /// <summary>
        /// Removes the key value mapping for the key specified.
        /// </summary>
        /// <param name="key">The key to remove</param>
        /// <remarks>
        /// <para>
        /// Remove the value for the specified <paramref name="key"/>.
        /// </para>
        /// <para>
        /// Each thread has its own thread context that is merged
        /// with the current <see cref="GlobalContext"/> and <see cref="ThreadContext"/> 
        /// before the event is logged on the calling thread.
        /// </para>
        /// </remarks>
        public static void Remove(string key)
        {
            ThreadContext.Properties.Remove(key);
        }

        /// <summary>
        /// Clear the context dictionary for this thread.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Each thread has its own thread context that is merged
        /// with the current <see cref="GlobalContext"/> and <see cref="ThreadContext"/> 
        /// before the event is logged on the calling thread.
        /// </para>
        /// </remarks>
        public static void Clear()
        {
            // This empties the whole ThreadContext properties map for the calling thread,
            // including entries set through ThreadContext.Properties directly rather than through
            // MDC.
            ThreadContext.Properties.Clear();
        }

        #endregion Public Static Methods
    }
}
