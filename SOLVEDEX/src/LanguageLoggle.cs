/*
 * One row of the language picker. Init shows the language's icon and name, joins a shared
 * ToggleGroup, and switches itself on when its language and dialect match the localization
 * manager's current pair. Switching the toggle on later makes that pair current.
 */
using SOLVEDEX;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LanguageLoggle : MonoBehaviour
{
    [SerializeField]
    Image _icon;

    [SerializeField]
    TextMeshProUGUI _text;

    [SerializeField]
    Toggle _toggle;

    AppController _appController;
    SystemLanguage _currentLang;
    Dialect _dialect;

    public void Init(Sprite icon, SystemLanguage language, Dialect dialect, ToggleGroup toggleGroup, AppController appController)
    {
        _appController = appController;
        _currentLang = language;
        _dialect = dialect;
        _toggle.group = toggleGroup;
        // The initial isOn is set before the listener is attached, so showing the current language
        // here does not call SetLanguage.
        _toggle.isOn = language == _appController.LocalizationManager.getCurrentLanguage() &&
                       dialect == _appController.LocalizationManager.getCurrentDialect();
        _toggle.onValueChanged.AddListener(value => SetLanguage(value));
        _icon.sprite = icon;
        _text.text = _appController.LocalizationManager.getCurrentLanguageName(language, dialect);
    }

    void SetLanguage(bool isOn)
    {
        // Only the newly selected row acts. The row the group switches off gets false and does
        // nothing, so each choice sets the language and dialect once.
        if (isOn)
        {
            _appController.LocalizationManager.setCurrentLanguage(_currentLang);
            _appController.LocalizationManager.setCurrentDialect(_dialect);
        }
    }
}
