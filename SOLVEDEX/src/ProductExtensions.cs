/*
 * Gets the currency symbol from a store product's localized price string by taking its first run
 * of characters that are not digits, separators or spaces (before or after the digits), and falls
 * back to a dollar sign when IsNullOrEmpty holds for that string.
 */
using Caldavel.Core.Extensions;
using UnityEngine.Purchasing;
using System.Text.RegularExpressions;

public static class ProductExtensions
{
	public static string GetCurrencySymbol(this Product product)
	{
		const string SYMBOL_PATTERN = "[^0-9.,\\s]+";

	    string localizedPriceString = product.metadata.localizedPriceString;
		string symbol = string.Empty;
		if (localizedPriceString.IsNullOrEmpty())
		{
			return "$";
		}
		
		var regex = new Regex(SYMBOL_PATTERN, RegexOptions.IgnoreCase);
		var matches = regex.Matches(localizedPriceString);
		if (matches.Count > 0)
		{
			// Only the first match is used; for "$4.99" it is "$", for "49,00 kr" it is "kr".
			symbol = matches[0].ToString();
		}

		return symbol;
	}
}
