/*
 * Presses the two assigned buttons in turn without real input. Each time the timer runs out, it
 * presses the button at the current index, switches the index, releases the other button and
 * restarts the delay.
 */
using UnityEngine;

public class AutoTouch : MonoBehaviour
{
    [SerializeField]
    private SimpleTouchButton leftBtn;
    [SerializeField]
    private SimpleTouchButton rightBtn;
    [SerializeField]
    private float delayBetweenTouches;

    private float touchTimer;
    private SimpleTouchButton[] buttons;
    private int buttonToTouchIndex;

    void Awake()
    {
        buttons = new SimpleTouchButton[] { leftBtn, rightBtn };
    }

    void Update()
    {
        touchTimer -= Time.deltaTime;
        
        if (touchTimer < 0) {
            // touch one
            buttons[buttonToTouchIndex].ForcePress();
            // Flips between 0 and 1. Left is pressed while right is released, then the reverse on
            // the next timeout.
            buttonToTouchIndex = 1 - buttonToTouchIndex;
            buttons[buttonToTouchIndex].ForceRelease();
            
            touchTimer = delayBetweenTouches;
        }
    }
}
