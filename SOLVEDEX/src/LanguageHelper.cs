/*
 * Maps the game's Dialect values to Unity SystemLanguage values in a static dictionary built on
 * first use, and turns a language into an upper-case code string such as "EN" or "PT-BR". Every
 * public method reaches the dictionary through the _SJLLanguages property, which fills it the
 * first time it is read. GetISOCodeFromSystemLanguageEx combines the device language with the
 * language and dialect saved in SOLVEDEX.UserSettings.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class LanguageHelper
{
	private static Dictionary<Dialect, SystemLanguage> _sjlangs;

	private static Dictionary<Dialect, SystemLanguage> _SJLLanguages 
	{
		get
		{
			if (_sjlangs == null)
			{
				InitLanguagesDictionary();
			}
			return _sjlangs;
		}
	}
	
	private static void InitLanguagesDictionary()
	{
		_sjlangs = new Dictionary<Dialect, SystemLanguage>();
			_sjlangs.Add(Dialect.EN, SystemLanguage.English);
			_sjlangs.Add(Dialect.FR, SystemLanguage.French);
			_sjlangs.Add(Dialect.IT, SystemLanguage.Italian);
			_sjlangs.Add(Dialect.RU, SystemLanguage.Russian);
			_sjlangs.Add(Dialect.ES, SystemLanguage.Spanish);
			_sjlangs.Add(Dialect.DE, SystemLanguage.German);
			_sjlangs.Add(Dialect.PT, SystemLanguage.Portuguese);
            // Two dialects share Portuguese, so a lookup by language alone can't tell them apart;
            // the code methods settle it with the user's saved Dialect.
            _sjlangs.Add(Dialect.PT_BR, SystemLanguage.Portuguese);
	}
	
	public static bool HasLanguage(SystemLanguage lang)
	{
		return _SJLLanguages.ContainsValue(lang);
	}
	
	public static SystemLanguage GetDefaultLanguage()
	{
		return SystemLanguage.English;
	}
	
	public static Dialect GetFirstDialectForLanguage(SystemLanguage lang)
	{
		// When lang is not mapped, FirstOrDefault yields a default pair, so this returns
		// default(Dialect) rather than throwing.
		return _SJLLanguages.FirstOrDefault(x => x.Value == lang).Key;
	}
	
	public static Dictionary<Dialect, SystemLanguage> GetSJLLanguages()
	{
		// Returns the shared dictionary itself, so any change a caller makes alters the mapping
		// for every method here.
		return _SJLLanguages;
	}
	
	public static string GetISOCodeFromSystemLanguageEx()
	{
		// Precedence runs from "EN", to the device language if mapped, to a non-default saved
		// language, to the PT-BR override; for example, a German device with a default setting
		// gives "DE".
		string lang = "EN";
		string defaultLang = GetISOCodeFromSystemLanguage();
        if (!string.IsNullOrEmpty(defaultLang))
        {
			lang = defaultLang;
		}
        if (SOLVEDEX.UserSettings.Language.IsDefault() == false)
		{
			lang = GetISOCodeFromSystemLanguage(SOLVEDEX.UserSettings.Language);
		}
		if ( SOLVEDEX.UserSettings.Language == SystemLanguage.Portuguese && SOLVEDEX.UserSettings.Dialect ==  Dialect.PT_BR )
		{
				lang = "PT-BR";
		}
		return lang;
	}
	
	public static string GetISOCodeFromSystemLanguage ()
	{
		return GetISOCodeFromSystemLanguage(Application.systemLanguage);
	}
	
	public static string GetISOCodeFromSystemLanguage (SystemLanguage lang)
	{
		string langISOCode = string.Empty;
		if (true == _SJLLanguages.ContainsValue(lang))
		{
			// The enum name becomes the code, and '_' turns into '-', so PT_BR gives "PT-BR".
			langISOCode = _SJLLanguages.First(x => x.Value == lang).Key.ToString().Replace('_', '-');
		}
		else
		{
			Debug.Log("SJLLanguages don`t contain " + lang);
		}
        // These two checks fix the Portuguese result from the saved dialect, whichever Portuguese
        // key the lookup above found first.
        if ( SOLVEDEX.UserSettings.Dialect ==  Dialect.PT_BR && lang == SystemLanguage.Portuguese )
		{
				langISOCode = "PT-BR";
		}
		
		if ( SOLVEDEX.UserSettings.Dialect ==  Dialect.PT && lang == SystemLanguage.Portuguese)
		{
				langISOCode = "PT";
		}
		return langISOCode;
	}
}
