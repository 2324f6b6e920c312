/*
 * Plays the Spine animation chosen in the Inspector in a loop on the skeleton of the attached
 * SkeletonRenderer. It advances its own clock by the scaled frame time and applies the pose each
 * frame at full weight, without collecting events.
 */
using UnityEngine;
using Spine.Unity;

[RequireComponent(typeof(SkeletonRenderer))]
public class SkeletonRendererAnimation : MonoBehaviour
{
    [SpineAnimation]
    public string animation;

    SkeletonRenderer _renderer;
    Spine.Animation _anim;
    private float _time;

    [SerializeField]
    private float _timeScale = 1f;

    void Awake()
    {
        _renderer = GetComponent<SkeletonRenderer>();
        _anim = _renderer.Skeleton.Data.FindAnimation(animation);
    }

    void Update()
    {
        var lastTime = _time;
        _time += UnityEngine.Time.deltaTime * _timeScale;

        _anim.Apply(_renderer.Skeleton, lastTime, _time, true, null, 1f, Spine.MixPose.Current, Spine.MixDirection.In);
    }
}
