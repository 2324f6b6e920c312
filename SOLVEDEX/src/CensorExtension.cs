/*
 * Masks words in text: each wildcard word becomes a case-insensitive whole-word regex, and every
 * match is replaced by as many asterisks as it has characters. Star strings of length 0 to 6 are
 * built once and reused.
 */
using System;
using System.Text.RegularExpressions;


public static class CensorExtension
{

	const int TEMPLATE_MAX_LINGTH_I = 7;
	const char CANSORING_CHAR_C = '*';
	private static readonly string[] _censored;

	static CensorExtension()
	{
		_censored = new string[TEMPLATE_MAX_LINGTH_I];
		for (int i = 0; i < TEMPLATE_MAX_LINGTH_I; i++)
		{
			_censored[i] = new string(CANSORING_CHAR_C, i);
			string.Intern(_censored[i]);
		}
	}

	public static string Censor(this string source, string[] words)
	{
		// A null source comes back as an empty string, not null.
		if (string.IsNullOrEmpty(source))
		{
			return string.Empty;
		}

		if (ReferenceEquals(null, words) || words.Length == 0)
		{
			return source;
		}

		string result = source;

		for (int i = 0; i < words.Length; i++)
		{
			result = Regex.Replace(result, ToRegexPattern(words[i]), StarCensoredMatch, RegexOptions.IgnoreCase | RegexOptions.Multiline);
		}

		return result;
	}

	public static string Cut(this string source, int maxLength)
	{
		return source.Length > maxLength ? source.Substring(0, maxLength) : source;
	}

	private static string StarCensoredMatch(Match match)
	{
		int wordLength = match.Captures[0].Value.Length;
		// Matches shorter than 7 characters reuse a cached star string; longer ones get a new
		// string.
		var result = wordLength < _censored.Length ? _censored[wordLength] : new string(CANSORING_CHAR_C, wordLength);
		return result;
	}

	/// <summary>
	/// Trace for "bad*": escaping gives "bad\*", the star becomes a lazy ".*?", and wrapping gives
	/// "\bbad.*?\b", which matches "badly" whole, so the word is masked as five stars.
	/// </summary>
	private static string ToRegexPattern(string wildcardSearch)
	{
		string result = Regex.Escape(wildcardSearch);
		result = result.Replace(@"\*", ".*?");
		result = result.Replace(@"\?", ".");

		if (result.StartsWith(".*?"))
		{
			result = result.Substring(3);
			result = @"(^\b)*?" + result;
		}

		result = @"\b" + result + @"\b";

		return result;
	}
}
