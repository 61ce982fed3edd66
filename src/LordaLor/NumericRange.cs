namespace LordaLor {
	/// <summary>
	/// Represents a numeric range.
	/// </summary>
	public class NumericRange {
		/// <summary>
		/// Gets the minimum value of the range.
		/// </summary>
		public double Min { get; private set; }
		/// <summary>
		/// Gets the maximum value of the range.
		/// </summary>
		public double Max { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="NumericRange"/> class with the specified minimum and maximum values.
		/// </summary>
		/// <param name="min">The minimum value.</param>
		/// <param name="max">The maximum value.</param>
		public NumericRange(double min, double max) {
			// Both bounds are stored as given, with no check that min is not greater than max or
			// that either is finite.
			this.Min = min;
			this.Max = max;
		}
	}
}
