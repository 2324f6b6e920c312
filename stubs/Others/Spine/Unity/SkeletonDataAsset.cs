// Stand-in for spine-unity's Spine.Unity.SkeletonDataAsset (Spine Runtimes, not on NuGet): the
// asset holding a Spine JSON export; the skeleton data is read from it once. Without a JSON the
// data is empty (no bones, slots, skins or animations).
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        public TextAsset skeletonJSON;

        private SkeletonData _data;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (_data == null)
                _data = skeletonJSON == null ? new SkeletonData { name = name } : SkeletonData.ReadJson(name, skeletonJSON.text);
            return _data;
        }

        internal static SkeletonData DataOf(SkeletonDataAsset asset, Object owner)
        {
            return asset != null ? asset.GetSkeletonData(true) : new SkeletonData { name = owner.name };
        }
    }
}
