/*
 * Keeps one touch input scheme under this object and hands out its key mask. InitControls loads
 * the prefab named after the control type plus "TouchInput" from Resources, replacing the current
 * one only when the type changes. It calls InitForState on every call. The tutorial game mode
 * always forces ClassicLeft. With type None, nothing is loaded, and both GetKeys and Render do
 * nothing.
 */
using System;
using UnityEngine;

public class TouchControlsController : MonoBehaviour
{
    private SOLVEDEX.BaseTouchInput touchInputObject;
    private ControlType controlType = ControlType.None;

    public enum ControlType {
        DynamicLeft,
        DynamicRight, 
        ClassicLeft, 
        ClassicRight,
        None
    }

    public void InitControls(ControlType newControlType, SOLVEDEX.GameState gameState) {
        if (gameState.gameMode.GetGameMode().Equals(SOLVEDEX.GameMode.Tutorial)) {
            newControlType = ControlType.ClassicLeft;
        }
        
        if (this.controlType != newControlType) {
            if (this.touchInputObject != null) {
                // Unity's Destroy takes effect at the end of the frame, so the reference is
                // cleared now so it won't be used.
                UnityEngine.Object.Destroy(touchInputObject.gameObject);
                this.touchInputObject = null;
            }

            // Load new one
            this.controlType = newControlType;
            
            if (newControlType != ControlType.None) {
                // Example: DynamicRight loads the Resources prefab named "DynamicRightTouchInput".
                LoadTouchInputPrefab(newControlType + "TouchInput");
            }
        }

        if (touchInputObject != null) {
            touchInputObject.InitForState(gameState);
        }
    }

    public void Render(SOLVEDEX.GameState state) {
        if (touchInputObject != null) {
            touchInputObject.Render(state);
        }
    }

    private void LoadTouchInputPrefab(string prefabName) {
        Debug.Log("loading touch pregab: " + prefabName);

        GameObject prefab = Resources.Load<GameObject>(prefabName);
        touchInputObject = UnityEngine.Object.Instantiate(prefab).GetComponent<SOLVEDEX.BaseTouchInput>();
        // Passing false keeps the prefab's local layout instead of its world position.
        touchInputObject.transform.SetParent(transform, false);
    }

    public int GetKeys() {
        int result = 0;

        if (touchInputObject != null) {
            result = touchInputObject.GetKeys();
        }

        return result;
    }
}
