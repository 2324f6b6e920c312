/*
 * On Start, moves this panel vertically so that it lies within the screen's height. If its bottom
 * is below zero it is raised; otherwise, if its top is above Screen.height, it is lowered.
 */
using UnityEngine;

public class DropdownListFix : MonoBehaviour {

	void Start () {
        RectTransform goPanel = this.transform as RectTransform;
        var rect = goPanel.rect;
        float lowY = goPanel.TransformPoint(rect.min).y;
        // Only one edge is corrected. A panel taller than the screen is aligned by its bottom and
        // can still stick out at the top.
        if (lowY < 0)
        {
            goPanel.position += new Vector3(0, -lowY, 0);
        }
        else
        {
            float highY = goPanel.TransformPoint(rect.max).y;
            if (highY > Screen.height)
            {
                goPanel.position -= new Vector3(0, highY - Screen.height, 0);
            }
        }
    }  
}
