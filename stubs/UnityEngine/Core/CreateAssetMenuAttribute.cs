// Stand-in for UnityEngine.CreateAssetMenuAttribute (Unity engine, not available off-device): an editor hint.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
