/*
 * Bobs the object down by distance and back up in an endless eased yoyo while enabled, and
 * restores its rest height when disabled.
 */
using DG.Tweening;
using UnityEngine;

public class YoyoAnimator : MonoBehaviour
{
    [SerializeField]
    private float distance;
    [SerializeField]
    private float duration;
    
    private Transform cachedTransform;
    private float initialY;
    private Tweener tweener;
    
    void Awake()
    {
        cachedTransform = transform;
        // The rest height is read once in Awake, so every enable starts from the same base.
        initialY = cachedTransform.localPosition.y;
    }

    private void OnEnable()
    {
        tweener = cachedTransform
            .DOLocalMoveY(initialY - distance, duration)
            .SetEase(Ease.InOutQuad)
            .SetLoops(-1, LoopType.Yoyo);
    }

    private void OnDisable()
    {
        if (tweener != null)
        {
            tweener.Kill(false);
        }
        
        var pos = cachedTransform.localPosition;
        pos.y = initialY;
        cachedTransform.localPosition = pos;
    }
}
