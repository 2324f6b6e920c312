/*
 * Places and orients a spring, and replays its engage animation and sound whenever the
 * simulation's use counter changes.
 */
using UnityEngine;
using Spine.Unity;

public class SpringRenderer : MonoBehaviour {

  [SerializeField]
  private SkeletonAnimation springAnimation = null;

  [SerializeField]
  private AudioSource springSound = null;

  private Transform _cachedTransform;
  int timesUsed;

  private void Awake() {

    _cachedTransform = transform;
  }

  public void Render(SOLVEDEX.Spring spring) {

    _cachedTransform.localPosition = spring.pos.ToUnityVector();
    // Keeps +Z as forward and turns local up toward the spring's direction.
    _cachedTransform.localRotation = Quaternion.LookRotation(Vector3.forward, spring.GetVecDirection().ToUnityVector());

    // Comparing counters catches uses between renders, but several uses in one gap still play only
    // once.
    if (timesUsed != spring._timesUsed) {

      springAnimation.state.SetAnimation(0, "Engage", false);
      springAnimation.state.AddAnimation(0, "Idle", false, 0);
      springSound.Play();

      timesUsed = spring._timesUsed;
    }
  }
}
