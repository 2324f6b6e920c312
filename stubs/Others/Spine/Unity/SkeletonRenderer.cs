// Stand-in for spine-unity's Spine.Unity.SkeletonRenderer (Spine Runtimes, not on NuGet): the
// component owning a Skeleton made from its SkeletonDataAsset (with initialSkinName applied) on
// Awake or on first use. Nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        [System.NonSerialized] public Skeleton skeleton;
        [System.NonSerialized] public bool valid;

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        public virtual void Awake()
        {
            Initialize(false);
        }

        public virtual void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            skeleton = new Skeleton(SkeletonDataAsset.DataOf(skeletonDataAsset, this));
            if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default")
            {
                skeleton.skin = skeleton.data.FindSkin(initialSkinName);
                skeleton.SetToSetupPose();
            }
            valid = true;
        }
    }
}
