/*
 * Copies a push grenade's simulated position onto its cached Transform on each Render.
 */
using SOLVEDEX;
using UnityEngine;

public class PushGrenadeRenderer : MonoBehaviour
{
    private Transform _cachedTransform;

    private void Awake()
    {
        _cachedTransform = transform;
    }

    public void Render(PushGrenade pushGrenade)
    {
        _cachedTransform.localPosition = pushGrenade.pos.ToUnityVector();
    }
}
