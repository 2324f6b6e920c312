// Stand-in for spine-unity's Spine.Unity.SkeletonAnimation (Spine Runtimes, not on NuGet): a
// SkeletonRenderer with an AnimationState, advanced each frame by Time.deltaTime.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : SkeletonRenderer
    {
        [System.NonSerialized] public AnimationState state;

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        public override void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            base.Initialize(overwrite);
            state = new AnimationState(skeleton.data);
        }

        public virtual void Update()
        {
            if (state != null) state.Update(Time.deltaTime);
        }
    }
}
