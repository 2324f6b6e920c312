// Stand-in for UnityEngine.SerializeField (Unity engine, not available off-device): marks a non-public field as serialized (the engine stand-in copies and fills such fields).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
