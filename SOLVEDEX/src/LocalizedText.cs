/*
 * Localizes a UI Text: the serialized text id, with optional format arguments, is resolved through
 * a static localization manager whenever the component is enabled or SetTextId is called. Awake
 * picks a font for the current language. It prefers the component's own localizedFont entries and
 * otherwise uses a shared table loaded once from a resource prefab. Init must run before Awake for
 * the font swap and before OnEnable for translation; without a manager the raw id is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MinoVo;
using System.Linq;

public class LocalizedText : Text
{
	[SerializeField]
	protected string textId = string.Empty;

    [SerializeField]
    protected bool breakLines = true;

    public LocalizedFont[] localizedFont;

	public string TextID
	{
		get { return textId; }
	}

    private static ILocalizationManager localizationManager = null;

	// Esse dicionário associa cada fonte a uma linguagem.
	private static Dictionary<SystemLanguage, Font> fontByLanguage;

	private const string DEFAULT_LANGUAGE_FONT_PREFAB = "LocalizedFontDefault_P";

	// O nome da fonte original para a comparação.
	private string originalFontName;

	//Nested Argument Values for the Localized string
	private object[] args;

	public static void Init(ILocalizationManager locManager){
		localizationManager = locManager;
	}

	protected override void Awake() {
		base.Awake();

		InitializeFontByLanguage();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		LoadLocalizedText(args);
	}

	/// <summary>
	/// An empty textId skips everything; a null translation is logged and leaves the current text
	/// untouched.
	/// </summary>
	protected void LoadLocalizedText(params object[] args)
	{
		if (!string.Equals(string.Empty, textId))
		{
			if (localizationManager != null)
			{
				string localizedText;
				if (args != null && args.Length > 0)
				{
					localizedText = localizationManager.getLocalizedTextWithArgs(textId, args);
				}
				else
				{
					localizedText = localizationManager.getLocalizedText(textId);
				}
				if (localizedText == null){
					Debug.LogError(String.Format("LocalizedText ({0}) Missing textId ({1}) for localization", gameObject.name, textId));
					return;
				}
                if (breakLines){
                    localizedText = localizedText.BreakLines();
                }
				text = localizedText;
			}
			else
			{
				text = textId;
			}
		}

	}

	public void SetTextId(string textId, params object[] args)
	{
		this.textId = textId;
		// Stored so that OnEnable reapplies the same arguments after the object is disabled and
		// enabled again.
		this.args = args;
		LoadLocalizedText(args);
	}

	/// <summary>
	/// Comparar a fonte da cena com a fonte detectada na linguagem atual.
	/// </summary>
	private void InitializeFontByLanguage()
	{
		// The table is static, so the first Awake fills it and every later instance reuses it.
		if (fontByLanguage == null) {
			fontByLanguage = new Dictionary<SystemLanguage, Font> ();

			var result = Resources.Load (DEFAULT_LANGUAGE_FONT_PREFAB) as GameObject;
			var configs = result.GetComponent<LocalizedFontDefault> ();

			if (configs != null &&
			   configs.localizedFont.Length > 0) {

				foreach (LocalizedFont config in configs.localizedFont) {
					// Assigning through the indexer lets a later entry for the same language
					// override an earlier one instead of throwing.
					fontByLanguage [config.language] = config.font;
				}


			}
		}


		// Captured before any swap, so AdjustPosition compares against the font set in the scene
		// rather than the replacement.
		originalFontName = font.fontNames[0];

		if(localizationManager != null){
			SystemLanguage sl = localizationManager.getCurrentLanguage();
			bool changed = false;
			if(localizedFont != null && localizedFont.Length>0)
			{
				foreach (var item in localizedFont)
				{
					if(item.language == sl)
					{
						if(font != item.font)
						{
							font = item.font;

							AdjustPosition();
						}
						changed = true;
					}
				}
			}
			// A matching per-component entry counts even when it already holds the same font,
			// which stops the shared fallback from applying.
			if(!changed  && fontByLanguage.ContainsKey(sl))
			{
				font = fontByLanguage[sl];

				AdjustPosition();
			}
		}
	}

	private void AdjustPosition() {
		// Example: fontSize 64 with resizeTextMaxSize 40 gives 40/32 = 1.25, so the text moves by
		// (-7.5 × scale x, 7.5 × scale y); each call shifts again from the current position.
		if (originalFontName.Equals ("Mouse Deco")) {
			var fontSizeThisFrame = Mathf.Min (fontSize, resizeTextMaxSize);

			var adjust = fontSizeThisFrame / 32.0f;
			var p = this.transform.localPosition;
			transform.localPosition = p +
			new Vector3(-6 * adjust * transform.localScale.x, 6 * adjust * transform.localScale.y, 0.0f);
		}
	}
}
