/*
 * Move pad that decides its direction once, when the first pointer touches it. The side comes from
 * whether the touch lands left or right of the pad image. The pad is then moved under the touch,
 * pushed past it by padStartDistance and clamped inside its parent. The side stays fixed until
 * that same pointer is released, and while it is held, GetState returns -1 or 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicBMovePadController : BaseMovePadController, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private RectTransform padImage;
	[SerializeField]
	private float padStartDistance = 15f;
	
	/// <summary>
	/// Sentinel meaning no pointer is held. Mouse ids are negative, so a value that a real pointer
	/// won't use is needed.
	/// </summary>
	private const int InvalidPointerId = int.MinValue;
	
	private int pointerId = InvalidPointerId;
	private int side; //-1 left, 1 right
	
	private void OnEnable() {
		pointerId = InvalidPointerId;
		side = 0;
	}
	
	public override int GetState() {
		if (pointerId == InvalidPointerId) {
			return 0;
		}
		
		return side;
	}
	
	public void OnPointerDown(PointerEventData eventData) {
		// Only the first pointer is tracked; further touches are ignored until it is released.
		if (pointerId == InvalidPointerId) {
			pointerId = eventData.pointerId;
			
			Vector3 tempPos = padImage.position;
			
			if (eventData.position.x < tempPos.x) {
				side = -1;
			} else {
				side = 1;
			}
			
			tempPos.x = eventData.position.x;

			padImage.position = tempPos;								
			// Example: a touch left of the pad gives side -1, so localPosition.x grows by 15 and
			// the pad sits 15 units right of the finger, keeping the finger on the left side.
			padImage.localPosition -=  new Vector3(side * padStartDistance, 0, 0);

			// A positive offsetMax.x means the right edge sticks out past its anchor, so the pad
			// is shifted back left by that amount. The offsetMin check does the same for the left
			// edge.
			float offsetMaxLocal = padImage.offsetMax.x;
			if (offsetMaxLocal > 0) {
				padImage.localPosition -= new Vector3(offsetMaxLocal, 0, 0);
			}
			
			float offsetMinLocal = padImage.offsetMin.x;
			if (offsetMinLocal < 0) {
				padImage.localPosition -= new Vector3(offsetMinLocal, 0, 0);
			}
		}
	}
	
	public void OnPointerUp(PointerEventData eventData) {
		if (eventData.pointerId == pointerId) {
			pointerId = InvalidPointerId;
		}
	}
}
