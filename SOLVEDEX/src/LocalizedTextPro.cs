/*
 * Applies the same id-based localization as LocalizedText to a TextMeshProUGUI on the same object.
 * The text id, with optional format arguments, is resolved through a static manager set by Init on
 * each enable and on each SetTextId. Without a manager the raw id is displayed; a null translation
 * is logged and the text is left as it is. No per-language font is chosen here.
 */
using System;
using MinoVo;
using TMPro;
using UnityEngine;

// LocalizedTextPro
// Description: Text Localization component for all scripts utilizing TextMeshPro.
[RequireComponent (typeof (TextMeshProUGUI))]
public class LocalizedTextPro : MonoBehaviour
{
    public TextMeshProUGUI Text
    {
        // Before Awake has cached the component, this looks it up again, so callers still get a
        // value early.
        get { return _text ?? gameObject.GetComponent<TextMeshProUGUI>(); }
    }

    [SerializeField]
    private string _textId = string.Empty;

    [SerializeField]
    private bool _breakLines = true;

    private static ILocalizationManager localizationManager = null;

    // O nome da fonte original para a comparação.
    private string originalFontName;

    //Nested Argument Values for the Localized string
    private object[] args;

	// Local Reference actual to the TextMeshPro Component
    private TextMeshProUGUI _text;

    public static void Init(ILocalizationManager locManager)
    {
        localizationManager = locManager;
    }

    private void Awake()
    {
        _text = gameObject.GetComponent<TextMeshProUGUI>();

        InitializeFontByLanguage();
    }

    private void OnEnable()
    {
        LoadLocalizedText(args);
    }

    protected void LoadLocalizedText(params object[] args)
    {
		// Make sure that local reference to the TMP component is established
        if (_text == null)
        {
            // SetTextId can reach this before Awake, for example on an inactive object, so the
            // reference is fetched here as well.
            _text = gameObject.GetComponent<TextMeshProUGUI>();
        }

		// If the string isn't empty
        if (!string.Equals(string.Empty, _textId))
        {
			// and a localization manager is set
            if (localizationManager != null)
            {
                string localizedText;
				// and this localized string is actually dynamic and has some arguments
                if (args != null && args.Length > 0)
                {
                    localizedText = localizationManager.getLocalizedTextWithArgs(_textId, args);
                }
                else
                {
                    localizedText = localizationManager.getLocalizedText(_textId);
                }
                if (localizedText == null)
                {
                    Debug.LogError(String.Format("LocalizedText ({0}) Missing textId ({1}) for localization", gameObject.name, _textId));
                    return;
                }
                if (_breakLines)
                {
                    localizedText = localizedText.BreakLines();
                }
                _text.text = localizedText;
            }
            else
            {
                _text.text = _textId;
            }
        }
    }

    public void SetTextId(string textId, params object[] args)
    {
        _textId = textId;
        // Kept so that OnEnable reapplies the same arguments after a disable.
        this.args = args;
        LoadLocalizedText(args);
    }

    /// <summary>
    /// Awake calls this, but it does nothing, so fonts stay as authored.
    /// </summary>
    private void InitializeFontByLanguage()
    {
    }
}
