// Stand-in for UnityEngine.TransparencySortMode (Unity engine, not available off-device): how a camera
// sorts transparent objects (kept as data).
namespace UnityEngine
{
    public enum TransparencySortMode { Default = 0, Perspective = 1, Orthographic = 2, CustomAxis = 3 }
}
