// Stand-in for UnityEngine.RangeAttribute (Unity engine, not available off-device): an editor hint (a field's range in the inspector).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
}
