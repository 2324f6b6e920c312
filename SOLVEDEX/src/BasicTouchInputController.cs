/*
 * Builds the input bit mask from on-screen buttons: 1 for jump, 4 for left, 8 for right and 16 for
 * use.
 */
using UnityEngine;

public class BasicTouchInputController : SOLVEDEX.BaseTouchInput 
{
	[SerializeField]
	private SimpleTouchButton leftBtn;
	[SerializeField]
	private SimpleTouchButton rightBtn;
	
	
	public override int GetKeys ()
	{
		int result = 0;
		
		if (jumpBtn.IsPressed()) {
			result |= 1;
		}
		
		if (leftBtn.IsPressed()) {
			result |= 4;
		}
		
		if (rightBtn.IsPressed()) {
			result |= 8;
		}

        // The use button may be left unassigned, so it is null-checked and the others are not.
        if (useBtn != null && useBtn.IsPressed())
        {
            result |= 16;
        }
		
		return result;
	}
}
