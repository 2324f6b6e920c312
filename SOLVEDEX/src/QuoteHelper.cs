/*
 * Gathers localization keys PLAYER_QUOTE0, PLAYER_QUOTE1 and onward, up to the first missing
 * index, and hands one out at random.
 */
using System.Collections.Generic;
using MinoVo;
using UnityEngine;

public static class QuoteHelper
{
    private static List<string> _quotes;
    #region STATIC CLASS

        public static List<string> allQuotes
    {
        get { return _quotes; }
    }
    public static void LoadQuotes(ILocalizationManager locManager)
    {
        _quotes = new List<string>();
        // Scanning stops at the first gap: if PLAYER_QUOTE0 and PLAYER_QUOTE1 exist but
        // PLAYER_QUOTE2 does not, no later key is checked.
        for (int i = 0; locManager.containsLocalizableText("PLAYER_QUOTE" + i); i++)
        {
            _quotes.Add("PLAYER_QUOTE" + i);
        }
        if (_quotes.Count <= 0)
        {
            Debug.LogError("No quotes were found!!!");
        }
    }
    public static string GetRandomQuoteId()
    {
        // LoadQuotes must run first, since _quotes starts null. With no quotes loaded, the
        // GetDefault fallback is returned.
        return _quotes.Count > 0 ? _quotes[Random.Range(0, _quotes.Count)] : GetDefault();
    }

    public static string GetDefault()
    {
        return "";
    }
#endregion STATIC CLASS
}
