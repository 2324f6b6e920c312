/*
 * Move pad that follows one held pointer horizontally. Every Update, every GetState and the press
 * itself convert the pointer's screen position into this RectTransform's local space. The pad
 * image's x is set to that point, clamped to the x range of limitTransform's corners. The
 * direction is the sign of the unclamped x around this transform's origin, times _mult. It is
 * reported only while the pointer is held.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicCMovePadController : BaseMovePadController, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private RectTransform limitTransform;
	[SerializeField]
	private RectTransform padImage;
	[SerializeField]
	private int _mult = 1;
		
	private const int InvalidPointerId = int.MinValue;
	
	private Vector3[] _limitLocalCorners = new Vector3[4];
	private RectTransform _cachedTransform;
	
	private int pointerId = InvalidPointerId;
	private int side; //-1 left, 1 right
	
	private void Awake() {
		_cachedTransform = GetComponent<RectTransform>();
		// Corners are read once here, so later changes to limitTransform's size are not picked up.
		// GetLocalCorners fills bottom-left, top-left, top-right, bottom-right, so index 0 holds
		// the minimum x and index 3 the maximum.
		limitTransform.GetLocalCorners(_limitLocalCorners);
	}
	
	private void OnEnable() {
		pointerId = InvalidPointerId;
		side = 0;
	}
	
	private void Update() {
		UpdateState();
	}

	private void UpdateState() {
		if (pointerId != InvalidPointerId) {
			Vector3 localPointerPos = _cachedTransform.InverseTransformPoint(SOLVEDEX.BaseTouchInput.GetPointerPosition(pointerId));
			var x = localPointerPos.x;

			Vector3 localPos = padImage.localPosition;
			localPos.x = x;

			if (localPos.x < _limitLocalCorners[0].x) {
				localPos.x = _limitLocalCorners[0].x;
			}
			
			if (localPos.x > _limitLocalCorners[3].x) {
				localPos.x = _limitLocalCorners[3].x;
			}

			padImage.localPosition = localPos;
			// x exactly 0 counts as right. Example: x = -12 with _mult = 1 gives -1; with _mult =
			// -1 it gives 1. Because the side uses the raw x, it is unaffected by the clamp above.
			side = _mult * (x < 0 ? -1 : 1);
		} else {
			side = 0;
		}
	}

	public override int GetState() {
		// Recomputed here as well, so the result reflects the pointer's position at the moment of
		// the call and not only at the last Update.
		UpdateState();

		if (pointerId == InvalidPointerId) {
			return 0;
		}
		
		return side;
	}
	
	public void OnPointerDown(PointerEventData eventData) {
		if (pointerId == InvalidPointerId) {
			pointerId = eventData.pointerId;
			// Runs immediately, so the pad jumps under the finger on the same frame as the press.
			UpdateState();
		}
	}
	
	public void OnPointerUp(PointerEventData eventData) {
		if (eventData.pointerId == pointerId) {
			pointerId = InvalidPointerId;
		}
	}
}
