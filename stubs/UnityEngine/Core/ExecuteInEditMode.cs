// Stand-in for UnityEngine.ExecuteInEditMode (Unity engine, not available off-device): an editor hint.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
