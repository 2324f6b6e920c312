// Stand-in for UnityEngine.QualitySettings (Unity engine, not available off-device): kept as set.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }
}
