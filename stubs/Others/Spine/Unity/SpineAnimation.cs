// Stand-in for spine-unity's Spine.Unity.SpineAnimation attribute (Spine Runtimes, not on NuGet):
// marks a string field as naming an animation (an editor hint only).
using System;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimation : Attribute
    {
    }
}
