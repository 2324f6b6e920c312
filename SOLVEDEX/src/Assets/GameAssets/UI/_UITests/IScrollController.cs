/*
 * What a movement sees of a scroll controller: its visible items in order from the edge items grow
 * from, the direction they grow in, the pointer of the running drag (null when none), and the
 * calls that shift the window of visible items one data entry up or down or end a movement.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.GameAssets.UI._UITests
{
	public interface IScrollController : IEnumerable<IScrollItem>
	{
		Vector2 GrowDirection { get; }
		RectTransform RectTransform { get; }
		PointerEventData PointerEventData { get; }

		void ShiftWindowUp();
		void ShiftWindowDown();
		void SetDefaultMovement();
	}
}
