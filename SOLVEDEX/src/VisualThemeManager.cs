/*
 * Keeps only the themes flagged IsInShop, sorted by SortOrder, and groups them by Name. It offers
 * lookups by uid, name and index over that filtered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using PBConfig;

public class VisualThemeManager
{
	private List<string> names;
	private List<VisualThemeConfig> themes;
	private Dictionary<string, List<VisualThemeConfig>> namedThemesDict;

	public VisualThemeManager(IConfig config)
	{
		var themeItems = config.Get<VisualThemeConfig> ();
		themes = new List<VisualThemeConfig> ();
		namedThemesDict = new Dictionary<string, List<VisualThemeConfig>> ();

		// Themes not in the shop are dropped here, so every lookup below sees shop themes only.
		foreach (VisualThemeConfig e in themeItems.Values)
			if (e.IsInShop)
				themes.Add (e);
		themes.Sort ((a,b) => a.SortOrder.CompareTo (b.SortOrder));

		// Distinct keeps first-seen order, so each name follows the position of its earliest
		// theme.
		var uniqueThemeNames = themes.Select (a => a.Name).Distinct ().ToList ();
		foreach (string name in uniqueThemeNames) {
			namedThemesDict [name] = new List<VisualThemeConfig> ();
			// FindAll keeps the sorted order within each name group.
			namedThemesDict [name] = themes.FindAll (a => string.Equals (a.Name, name));
		}

		// NameByIndex indexes into this list.
		names = namedThemesDict.Keys.ToList ();
	}

	public VisualThemeConfig ThemeById(string uid)
	{
		return themes.Find (a => string.Equals (a.Uid, uid));
	}
	public List<VisualThemeConfig> Themes()
	{
		return themes;
	}
	public int ThemesInShopCount()
	{
		// Because only shop themes are kept, this equals themes.Count.
		return themes.FindAll (x => x.IsInShop == true).Count;
	}

	public List<VisualThemeConfig> ThemesForName(string name)
	{
		// Returns null for an unknown name; otherwise a new filtered list each call.
		return namedThemesDict.ContainsKey (name) ? namedThemesDict [name].FindAll (a => a.IsInShop == true) : null;
	}

	public List<string> UniqueThemeNames()
	{
		return names;
	}

	public string NameByIndex(int idx)
	{
		return names [idx];
	}

	public VisualThemeConfig ThemeByIndex(int idx)
	{
		// Returns null for an out-of-range index, where NameByIndex would throw.
		return idx < 0 || idx >= themes.Count ? null : themes [idx];
	}

}
