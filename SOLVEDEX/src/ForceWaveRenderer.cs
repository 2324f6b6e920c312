/*
 * Places a force wave and scales it from the scale captured in Awake, flipping it horizontally
 * according to its direction of travel.
 */
using UnityEngine;

public class ForceWaveRenderer : MonoBehaviour
{
    private Transform _cachedTransform;
    private Vector3 _initialScale;

    void Awake()
    {
        _cachedTransform = transform;
        _initialScale = _cachedTransform.localScale;
    }

    public void Render(SOLVEDEX.ForceWave wave)
    {
        _cachedTransform.localPosition = wave.pos.ToUnityVector();

        Vector3 scale = _cachedTransform.localScale;
        
        // Scaling from _initialScale keeps repeated calls from compounding. A velocity.x of 0
        // counts as leftward and gives -1.
        scale.x = _initialScale.x * (wave.velocity.x > 0 ? 1 : -1)*  (float)wave.scale;
        scale.y = _initialScale.y * (float) wave.scale;
        
        _cachedTransform.localScale = scale;
    }
}
