using UnityEngine;

/// <summary>
/// Texts of the chosen language and dialect (implemented by LocalizationManager).
/// </summary>
public interface ILocalizationManager
{
    void SetConfig(IConfig config);
    bool containsLocalizableText(string textId);
    string getLocalizedText(string textId);
    string getLocalizedTextWithArgs(string textId, params object[] args);
    SystemLanguage getCurrentLanguage();
    Dialect getCurrentDialect();
    string getCurrentLanguageName(SystemLanguage sl = SystemLanguage.Unknown, Dialect dl = Dialect.EN);
    void setCurrentLanguage(SystemLanguage langId);
    void setCurrentDialect(Dialect dialect);
    string GetLocalizedFilename(string filename);
}
