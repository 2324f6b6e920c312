// Stand-in for UnityEngine.HideInInspector (Unity engine, not available off-device): an editor hint, allowed on any member.
using System;

namespace UnityEngine
{
    public sealed class HideInInspector : Attribute { }
}
