/*
 * Holds the player's language and dialect, and answers text lookups from a per-language TextConfig
 * table. SetConfig reads the saved language, falling back to the device language, and loads the
 * table named after the device's ISO code. It then hands itself to the image, text and speech
 * components, so it must run before they need translations. Lookups return the id itself when it
 * is empty or missing. Image filenames follow the device language, not the chosen one.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;
using SOLVEDEX;
using System.IO;

public class LocalizationManager : ILocalizationManager {

	SystemLanguage currentLanguage = SystemLanguage.English;
	Dialect currentDialect;

	private Dictionary<string, PBConfig.TextConfig> _textConfig;

	public LocalizationManager() {

	}

    public static string GetSystemLanguageTextConfigName()
    {
        return "TextConfig" + LanguageHelper.GetISOCodeFromSystemLanguageEx();
    }

	public void Init(AppController appController, IConfig config)
	{
		SetConfig(config);
	}

    public void SetConfig(IConfig config)
    {
        // The enum's zero value is treated here as meaning no saved choice.
        if (SOLVEDEX.UserSettings.Language != default(SystemLanguage))
        {
            currentLanguage = SOLVEDEX.UserSettings.Language;
        }
        else
        {
            currentLanguage = Application.systemLanguage;
        }
        currentDialect = (Dialect)SOLVEDEX.UserSettings.Dialect;

        // The table is picked by GetSystemLanguageTextConfigName, not by currentLanguage; a
        // missing entry or one of another type yields an empty table, so lookups never see null.
        _textConfig = config.Get(GetSystemLanguageTextConfigName()) as Dictionary<string, PBConfig.TextConfig>;

        if (_textConfig == null)
        {
            _textConfig = new Dictionary<string, PBConfig.TextConfig>{};
        }
        LocalizedImage.Init(this);
        LocalizedText.Init(this);
        LocalizedTextPro.Init(this);

        BubbleSpeech.SetLocalization(this);
    }

    public bool containsLocalizableText(string textId)
    {
        return _textConfig.ContainsKey(textId);
    }

    public string getLocalizedText(string textId)
    {
        // Example: an unknown id "btn_ok" is logged and returned unchanged, so the UI shows the id
        // rather than nothing.
        var result = textId;

        if (string.IsNullOrEmpty(textId))
        {
            Debug.LogWarning("LocalizationManager: TextId \"" + textId + "\" is empty.");
        }
        else if(!_textConfig.ContainsKey(textId))
        {
            Debug.LogError("LocalizationManager: TextId \"" + textId + "\" not found. Configuration missing.");
        }
        else
        {
            result = _textConfig[textId].Text;
        }
        return result;
    }

    public string getLocalizedTextWithArgs(string textId, params object[] args)
    {
        var result = textId;

        if (string.IsNullOrEmpty(textId) || !_textConfig.ContainsKey(textId))
        {
            Debug.LogError("LocalizationManager: TextId \"" + textId + "\" not found. Configuration missing.");
        }
        else
        {
            // string.Format throws FormatException when the stored text has a placeholder beyond
            // the supplied args, such as {1} with one argument.
            result = string.Format(_textConfig[textId].Text, args);
        }
        return result;
    }

    public SystemLanguage getCurrentLanguage()
    {
        return currentLanguage;
    }

    public string getCurrentLanguageName(SystemLanguage sl = SystemLanguage.Unknown, Dialect dl = Dialect.EN)
    {
		// The PT_BR dialect takes priority over any language passed in; otherwise Unknown stands
		// for the current language, so Unknown with current French gives "French".
		return dl == Dialect.PT_BR
			? CultureInfo.GetCultureInfo("pt-BR").EnglishName
			: (sl == SystemLanguage.Unknown ? currentLanguage.ToString() : sl.ToString());
    }

    public Dialect getCurrentDialect()
    {
        return currentDialect;
    }

    public void setCurrentLanguage(SystemLanguage langId)
    {
        currentLanguage = langId;
        // Persisted so that the next SetConfig starts with this language; the loaded text table is
        // not reloaded here.
        SOLVEDEX.UserSettings.Language = currentLanguage;
    }

    public void setCurrentDialect(Dialect dialect)
    {
        currentDialect = dialect;
        SOLVEDEX.UserSettings.Dialect = currentDialect;
    }

    public string GetLocalizedFilename(string filename)
    {
        return LocalizedFilename(filename);
    }

    static public string LocalizedFilename(string filename){

        // Only the device language is used, so a language the player selects does not affect image
        // names.
        SystemLanguage language =Application.systemLanguage;

        if (language == SystemLanguage.English) {
            return filename;
        }

        string languageIso =LanguageHelper.GetISOCodeFromSystemLanguage (language);

		if (string.IsNullOrEmpty(languageIso))
		{
			return filename;
		}
		
        string fileWithoutExtension = Path.GetFileNameWithoutExtension (filename);

        string extension = Path.GetExtension (filename);

        if (!string.IsNullOrEmpty (extension)) {
            // Example: "Icons/star.png" with code "fr" gives "star_fr.png";
            // GetFileNameWithoutExtension drops the directory part.
            return string.Format("{0}_{1}{2}", fileWithoutExtension, languageIso, extension);
        } else {
            // Names without an extension take this branch: "star" with code "fr" becomes
            // "star_fr".
            return string.Format("{0}_{1}", fileWithoutExtension, languageIso);
        }
    }
}
