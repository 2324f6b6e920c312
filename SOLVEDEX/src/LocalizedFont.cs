using System;
using UnityEngine;

/// <summary>
/// A font to use for one language (serialized in LocalizedText and LocalizedFontDefault).
/// </summary>
[Serializable]
public class LocalizedFont
{
    public SystemLanguage language;
    public Font font;
}
