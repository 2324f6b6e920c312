// Stand-in for UnityEngine.TextureFormat (Unity engine, not available off-device): pixel formats
// (the ones the game names).
namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
}
