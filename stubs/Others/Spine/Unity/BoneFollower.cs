// Stand-in for spine-unity's Spine.Unity.BoneFollower (Spine Runtimes, not on NuGet): names the
// skeleton and bone a transform follows; with nothing drawn there are no bone positions, so the
// transform stays put.
using UnityEngine;

namespace Spine.Unity
{
    public class BoneFollower : MonoBehaviour
    {
        public SkeletonRenderer skeletonRenderer;
        public string boneName;

        public SkeletonRenderer SkeletonRenderer
        {
            get { return skeletonRenderer; }
            set { skeletonRenderer = value; }
        }
    }
}
