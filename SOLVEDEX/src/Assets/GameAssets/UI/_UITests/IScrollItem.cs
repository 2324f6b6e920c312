/*
 * An item shown by a scroll controller: its position in the controller (anchoredPosition), its
 * rect and its RectTransform.
 */
using UnityEngine;

namespace Assets.GameAssets.UI._UITests
{
	public interface IScrollItem
	{
		Vector2 Position { get; set; }
		Rect Rect { get; }
		RectTransform RectTransform { get; }
	}
}
