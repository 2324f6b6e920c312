/*
 * Builds the language picker. Every configured entry adds its dialect's icon to a lookup. Each
 * entry whose language LanguageHelper reports as available spawns a LanguageLoggle, placed in the
 * columns in turn and joined to one ToggleGroup.
 */
using SOLVEDEX;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LanguagesSettingMenu : MonoBehaviour
{
    [Serializable]
    public struct IconPath
    {
        public SystemLanguage Language;
        public Sprite Icon;
        public Dialect locale;
    }

    [SerializeField]
    IconPath[] _iconSprites;

    [SerializeField]
    LanguageLoggle _languagePrefab;

    [SerializeField]
    GameObject[] _columns;

    [SerializeField]
    ToggleGroup _toggle;

    Dictionary<Dialect, Sprite> _icons;

    public void Init(AppController appControll)
    {
        _icons = new Dictionary<Dialect, Sprite>();

        int columnIndex = 0;

        foreach (var iconPath in _iconSprites)
        {
            // Dictionary.Add throws if two entries share the same locale.
            _icons.Add(iconPath.locale, iconPath.Icon);

            if (LanguageHelper.HasLanguage(iconPath.Language))
            {
                var languageLoggle =
                    Instantiate(_languagePrefab, _columns[columnIndex % _columns.Length].transform);
                languageLoggle.Init(GetIcon(iconPath.locale), iconPath.Language, iconPath.locale, _toggle, appControll);
                columnIndex++;
            }
        }
    }
    public Sprite GetIcon(Dialect sysLang)
    {
        // A dialect with no icon falls back to the EN icon. If EN has no entry either, the indexer
        // throws KeyNotFoundException.
        return _icons.ContainsKey(sysLang) ? _icons[sysLang] : _icons[Dialect.EN];
    }
}
