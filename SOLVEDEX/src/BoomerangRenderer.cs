/*
 * Copies a boomerang's simulated position into this object's local position on each Render call.
 * Awake must run first to cache the transform.
 */
using SOLVEDEX;
using UnityEngine;

public class BoomerangRenderer : MonoBehaviour
{
    private UnityEngine.Transform cachedTransform;
    private GameObject spriteGo;
    
    void Awake ()
    {
        cachedTransform= transform;    
    }

    public void Render(Boomerang boomerang)
    {
        cachedTransform.localPosition = boomerang.pos.ToUnityVector();
    }
}
