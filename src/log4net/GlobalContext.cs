using log4net.Util;

namespace log4net
{
	/// <summary>
	/// The log4net Global Context.
	/// </summary>
	/// <remarks>
	/// <para>
	/// All logging events delivered to the appenders 
	/// will also have the fixed properties attached.
	/// </para>
	/// <para>
	/// This class is a static.
	/// </para>
	/// </remarks>
	public sealed class GlobalContext
	{
		#region Private Constructor

		// Disallow creation of new instances of this type
		private GlobalContext()
		{
		}

		#endregion Private Constructor

		#region Static Constructor

		/// <summary>
		/// Static constructor that initialises the <see cref="GlobalContext"/>
		/// with a <see cref="GlobalContextProperties"/>
		/// </summary>
		static GlobalContext()
		{
			// Fix the host name up as soon as we can.
			// This allows an instance name to be specified using standard
			// log4net variable substitution that depends on the hostname
			s_properties["log4net:HostName"] = SystemInfo.HostName;
		}

		#endregion Static Constructor

		#region Public Static Properties

		/// <summary>
		/// Gets the global context properties.
		/// </summary>
		/// <value>
		/// The global context properties.
		/// </value>
		/// <remarks>
		/// <para>
		/// The global context has shared scope with all threads in the same
		/// application domain. This property is a map only the static
		/// global context properties.
		/// </para>
		/// </remarks>
		public static log4net.Util.GlobalContextProperties Properties
		{
			// Every caller in the application domain gets this one instance, so values set here
			// are shared by all threads. The host name entry is already present on first access,
			// because the field initializer creates the map before the static constructor body
			// writes to it.
			get { return s_properties; }
		}

		#endregion Public Static Properties

		#region Private Static Fields

		/// <summary>
		/// The global context properties instance
		/// </summary>
		private readonly static log4net.Util.GlobalContextProperties s_properties = new log4net.Util.GlobalContextProperties();

		#endregion Private Static Fields
	}
}
