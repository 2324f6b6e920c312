/*
 * Adds IsZero, which treats a double as zero when its absolute value is under 1e-10, so 5e-11
 * counts as zero.
 */
using System;

namespace SOLVEDEX.NumberTypesExtensions
{
	public static class DoubleExtension
	{
			private const double Epsilon = 1e-10;

			public static bool IsZero(this double d)
			{
				return Math.Abs(d) < Epsilon;
			}
	}

}
