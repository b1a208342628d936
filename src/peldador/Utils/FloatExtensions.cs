using System;

namespace peldador.Utils
{
	/// <summary>
	/// Float comparisons.
	/// </summary>
	public static class FloatExtensions
	{
		/// <summary>
		/// Whether the two values differ by no more than the tolerance.
		/// </summary>
		public static bool Aproximate(this float a, float b, float tolerance)
		{
			return Math.Abs(a - b) <= tolerance;
		}
	}
}
