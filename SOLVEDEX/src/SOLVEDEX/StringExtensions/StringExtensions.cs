/*
 * Adds string helpers for stripping Unicode digits and for case-insensitive enum parsing that
 * returns false instead of throwing.
 */
using System;
using System.Linq;

namespace SOLVEDEX.StringExtensions
{
	public static class StringExtensions
	{
		/// <summary>
		/// Removes all numbers from the given string
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static string RemoveDigits(this string str)
		{
			return new string (str.Where (c => !Char.IsDigit (c)).ToArray ());
		}
		
		public static bool TryParseEnum<T>(this string source, out T result, T @default = default(T)) 
		{
			try
			{
				result = (T)Enum.Parse(typeof(T), source, true);
				return true;
			}
			catch
			{
				result = @default;
				return false;
			}
		}
	}
}
