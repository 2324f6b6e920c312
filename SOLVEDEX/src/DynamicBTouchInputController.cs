/*
 * Input mask with jump (1) and use (16) taken from buttons, and left (4) or right (8) taken from
 * the sign of the move pad's state. A zero state sets neither direction bit.
 */
using UnityEngine;

public class DynamicBTouchInputController : SOLVEDEX.BaseTouchInput
{
	[SerializeField]
	private BaseMovePadController movePad;

	public override int GetKeys ()
	{
		int result = 0;
		
		if (jumpBtn.IsPressed()) {
			result |= 1;
		}

        if (useBtn != null && useBtn.IsPressed())
        {
            result |= 16;
        }
		
		int movePadState = movePad.GetState();
        if (movePadState < 0) {
            result |= 4;
        }

        if (movePadState > 0) {
            result |= 8;
        }
		
		return result;
	}
}
