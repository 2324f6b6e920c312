/*
 * Serialized language-to-font pairs, which LocalizedText loads from a resource prefab as shared
 * fallback fonts.
 */
using UnityEngine;

public class LocalizedFontDefault : MonoBehaviour {

	public LocalizedFont[] localizedFont;

}
