/*
 * Floating move pad. On press, the pad image is centered horizontally under the touch. Each frame
 * after that, the touch's x is measured in the pad's local space: beyond padMaxDistance the pad is
 * dragged along so it trails the finger. Beyond padStartDistance the side becomes -1 or 1, and
 * inside that dead zone it stays 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicDMovePadController : BaseMovePadController, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private RectTransform padImage;
	[SerializeField]
	private float padStartDistance = 20f;
	[SerializeField]
	private float padMaxDistance = 35f;
	
	private const int InvalidPointerId = int.MinValue;
	
	private int pointerId = InvalidPointerId;
	private int side; //-1 left, 1 right
	
	private void OnEnable() {
		pointerId = InvalidPointerId;
		side = 0;
	}
	
	private void Update() {
		UpdateState();
	}
	
	private void UpdateState() {
		if (pointerId != InvalidPointerId) {
			
			// Measured relative to the pad itself, so x is the finger's distance from the pad
			// center, not a screen position.
			var x = padImage.InverseTransformPoint(SOLVEDEX.BaseTouchInput.GetPointerPosition(pointerId)).x;
			
			if (x > padMaxDistance) {
				// Example with padMaxDistance 35: x = 50 moves the pad 15 units right, leaving the
				// finger at the limit. For x = -50, the next branch adds -15.
				padImage.localPosition += new Vector3(x - padMaxDistance, 0, 0);
			} else if (x < -padMaxDistance) {
				padImage.localPosition += new Vector3(padMaxDistance + x, 0, 0);
			}
			
			// Uses x from before the drag above, so with padStartDistance 20, x = 50 still gives
			// side 1.
			if (x < -padStartDistance) {
				side = -1;
			} else if (x > padStartDistance) {
				side = 1;
			} else {
				side = 0;
			}
		} else {
			side = 0;
		}
	}
	
	public override int GetState() {
		UpdateState();

		if (pointerId == InvalidPointerId) {
			return 0;
		}
		
		return side;
	}
	
	public void OnPointerDown(PointerEventData eventData) {
		if (pointerId == InvalidPointerId) {
			pointerId = eventData.pointerId;
			
			// Only x follows the touch; the pad keeps its vertical position.
			Vector3 tempPos = padImage.position;
			tempPos.x = eventData.position.x;
			padImage.position = tempPos;
			
			UpdateState();
		}
	}
	
	public void OnPointerUp(PointerEventData eventData) {
		if (eventData.pointerId == pointerId) {
			pointerId = InvalidPointerId;
		}
	}
}
