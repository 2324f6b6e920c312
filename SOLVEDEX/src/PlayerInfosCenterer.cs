using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lines up the active player info panels under this object side by side, centred on it, so that
/// fewer players still sit in the middle of the HUD.
/// </summary>
public class PlayerInfosCenterer : MonoBehaviour
{
    [SerializeField]
    private float _spacing;

    public void CenterPanels()
    {
        var panels = new List<RectTransform>();
        float width = 0;
        foreach (Transform child in transform)
        {
            var panel = child as RectTransform;
            if (panel == null || !panel.gameObject.activeSelf)
                continue;
            panels.Add(panel);
            width += panel.rect.width;
        }

        width += _spacing * Mathf.Max(0, panels.Count - 1);
        float left = -width / 2;
        foreach (var panel in panels)
        {
            var position = panel.anchoredPosition;
            position.x = left + panel.rect.width * panel.pivot.x;
            panel.anchoredPosition = position;
            left += panel.rect.width + _spacing;
        }
    }
}
