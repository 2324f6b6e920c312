/*
 * Sets the sibling AspectRatioFitter's ratio once, in Awake, from the assigned canvas's pixel
 * width over height, scaled by a factor.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AspectRatioFitter))]
public class CanvasAspectRatioFitter : MonoBehaviour
{
    [SerializeField] private Canvas canvas;
    private AspectRatioFitter aspectRatioFitter;
    [SerializeField] private float widthToCanvasWidth = 1;

    private void Awake()
    {
        aspectRatioFitter = GetComponent<AspectRatioFitter>();
        // Example: a 1920x1080 canvas with factor 0.5 gives about 1.78 × 0.5 ≈ 0.89. Later canvas
        // resizes do not update it.
        aspectRatioFitter.aspectRatio = (canvas.pixelRect.width / canvas.pixelRect.height) * widthToCanvasWidth;
    }


}
