/*
 * Replaces an Image's sprite with the localized variant of a resource name, both when the
 * component is enabled and when it is given a new name. The static manager set by Init maps the
 * name to a language-suffixed path, which is loaded through Resources. Until Init runs, or while
 * the name is empty, the serialized sprite stays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedImage : Image
{
	public string localizedImage = string.Empty;

	private static ILocalizationManager localizationManager;

	public static void Init(ILocalizationManager locManager)
	{
		localizationManager = locManager;
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		LoadLocalizedImage();
	}

	protected void LoadLocalizedImage()
	{
		if (!string.Equals(string.Empty, localizedImage) && localizationManager != null)
		{
			String localizedFilename = localizationManager.GetLocalizedFilename(localizedImage);
			if (localizedFilename == null)
			{
				Debug.LogError(String.Format("LocalizedImage ({0}) Missing localizedImage ({1}) for localization", gameObject.name, localizedImage));
				return;
			}

			Sprite sprite = Resources.Load<Sprite>(localizedFilename);
			// A resource that fails to load keeps the current sprite and logs nothing.
			if (sprite != null)
			{
				base.sprite = sprite;
			}
		}
	}

	public void SetLocalizedImage(string localizedImage)
	{
		this.localizedImage = localizedImage;

		LoadLocalizedImage();
	}
}
