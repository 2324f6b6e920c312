// Stand-in for spine-unity's Spine.Unity.Modules.AttachmentTools.AttachmentRegionExtensions
// (Spine Runtimes, not on NuGet): makes a region attachment from a sprite; nothing is drawn, so
// the attachment keeps the sprite's name only.
using UnityEngine;

namespace Spine.Unity.Modules.AttachmentTools
{
    public static class AttachmentRegionExtensions
    {
        public static RegionAttachment ToRegionAttachmentPMAClone(this Sprite sprite, Shader shader)
        {
            return new RegionAttachment(sprite.name);
        }
    }
}
