/*
 * Sets the Canvas on this object to a sorting order made of a named layer base plus a small
 * offset, in play mode and in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CanvasLayer : MonoBehaviour
{
    public enum CanvasLayerOrder
    {
        Background = -100,
        Foreground = 0,
        Popup = 100,
        Log = 200,
        DropdownList = 30000,
        Curtain = 31000
    }

    [SerializeField] private CanvasLayerOrder layer;
    /// <summary>
    /// With the offset capped at 50, each layer stays below the next one's base. For example, Popup
    /// + 50 = 150 is still under Log's 200.
    /// </summary>
    [SerializeField, Range(0, 50)] private int offset;

    private void OnEnable()
    {
        var c = GetComponent<Canvas>();
        c.sortingOrder = (int) layer + offset;
    }
}
