/*
 * Virtual joystick plus jump tap. The first pointer down shows the pad at the touch point and
 * becomes the stick, and a second concurrent pointer is held as the extra touch. UpdateState runs
 * every frame and on each pointer event, turning the stick pointer's offset from the pad into a
 * normalized stickPosition. GetKeys maps that to 8 right, 4 left, 1 up and 2 down, and sets bit 1
 * while the extra touch is held. Bit 1 is also what an upward stick sets. Releasing the stick
 * pointer hides the pad and zeroes the stick.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicTouchInputController : SOLVEDEX.BaseTouchInput, IPointerDownHandler, IPointerUpHandler
{
    private const int InvalidPointerId = int.MinValue;

    [SerializeField]
    private RectTransform pad;

    private int padPointerId = InvalidPointerId;
	private int extraPointerId = InvalidPointerId;

    private Vector2 stickPosition;

    public override int GetKeys() {
        int result = MovementStickToInputKeys(stickPosition);
        if (extraPointerId != InvalidPointerId) { // is taped now
            result |= 1; // jump
        }
        return result;
    }

    private int MovementStickToInputKeys(Vector2 stickValue) {
        float len = stickValue.magnitude;

        int result = 0;
        
        // A dead zone: stick values of length 0.3 or less produce no keys.
        if (len > 0.3) {
            // The vertical test swaps the arguments, so the same angle check measures closeness to
            // the y axis.
            int horizontal = MovementStickToInputKeysAxisHelper(stickValue.x, stickValue.y);
            int vertical = MovementStickToInputKeysAxisHelper(stickValue.y, stickValue.x);

            // convert to flags
            if (horizontal > 0) {
                // The 67.5 degree cones overlap, so diagonals set two bits. Stick (0.5, 0.5) lies
                // at 45 degrees to both axes and gives 8 | 1 = 9. Stick (1, 0.3) lies 16.7 degrees
                // from x and 73.3 degrees from y, giving 8 only.
                result |= 8;
            }

            if (horizontal < 0) {
                result |= 4;
            }

            if (vertical > 0) {
                result |= 1;
            }

            if (vertical < 0) {
                result |= 2;
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the sign of the axis value when the stick lies within 67.5 degrees of that axis, otherwise 0.
    /// </summary>
    private int MovementStickToInputKeysAxisHelper(float x, float y) {
        bool negative = false;
        // Folding x to positive means Atan2 only measures the angle from the positive axis, and
        // the sign is restored at the end.
        if (x < 0) {
            x = -x;
            negative = true;
        }

        float angle = Mathf.Atan2(y, x);
        int result = Mathf.Abs(angle) < 1.178097f ? 1 : 0;

        if (negative) {
            result = -result;
        }

        return result;
    }

    public void OnPointerDown(PointerEventData eventData) {
        // A third pointer finds both slots taken and is ignored.
        if (padPointerId == InvalidPointerId) {
            // pad touch
            padPointerId = eventData.pointerId;
        }
        else if (extraPointerId == InvalidPointerId) {
            // extra touch
            extraPointerId = eventData.pointerId;
        }
        
        UpdateState();
    }
    
    public void OnPointerUp(PointerEventData eventData) {
        // Lifting the stick pointer does not promote the extra pointer; the pad hides until a new
        // pointer lands.
        if (eventData.pointerId == padPointerId) {
            padPointerId = InvalidPointerId;
        }
        else if (eventData.pointerId == extraPointerId) {
            extraPointerId = InvalidPointerId;
        }

        UpdateState();
    }

    private void Update() {
        UpdateState();
    }

    private void UpdateState() {
        if (padPointerId != InvalidPointerId) {
            Vector3 pointerPos = SOLVEDEX.BaseTouchInput.GetPointerPosition(padPointerId);
            
            // show pad
            if (!pad.gameObject.activeSelf) {
                pad.gameObject.SetActive(true);
                // The pad is placed only when it first appears, so it stays anchored where the
                // touch began while the finger moves.
                pad.position = pointerPos;
            }

            Vector2 temp;
            // A null camera is what RectTransformUtility expects for a screen-space overlay
            // canvas. If the conversion fails, the previous stickPosition is kept.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(pad, pointerPos, null, out temp)) {
                Vector2 size = pad.sizeDelta;
                temp.x /= size.x;
                temp.y /= size.y;

                // Dividing by size and doubling scales the offset: in a 200-wide pad, a local x of
                // 50 becomes 0.5.
                stickPosition = temp * 2;
            }

        }
        else {
            // hide pad
            pad.gameObject.SetActive(false);
            stickPosition = Vector2.zero;
        }
    }
}
