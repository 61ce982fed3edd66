using System.Collections.Generic;

namespace LordaLor {
	/// <summary>
	/// Provides information about an event that occurs when the session log changes.
	/// </summary>
	public class SessionLogEventArgs : System.EventArgs {
		/// <summary>
		/// Gets a value indicating whether the session log was reloaded from the manikin, including any log items recorded outside the service.
		/// </summary>
		public bool WasReloaded { get; internal set; }
		/// <summary>
		/// Gets the enumerable collection of new log items added to the session log.
		/// </summary>
		public IEnumerable<SessionLog.LogElementType> NewItems { get; internal set; }
	}
}
