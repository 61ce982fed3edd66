namespace LordaLor {

	// ---------------------------------------------------------------------------
	// Public exceptions
	// ---------------------------------------------------------------------------
	/// <summary>
	/// Exception thrown when a simulator manikin operation fails.
	/// </summary>
	public class ManikinException : System.ApplicationException {
		/// <summary>
		/// Initializes a new instance of the <see cref="ManikinException"/> class with the specified error message.
		/// </summary>
		/// <param name="message">A message that describes the error.</param>
		public ManikinException(string message)
			: base(message) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ManikinException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">A message that describes the error.</param>
		/// <param name="innerException">The exception that is the cause of the current exception.</param>
		public ManikinException(string message, System.Exception innerException)
			: base(message, innerException) {
		}
	}
}
