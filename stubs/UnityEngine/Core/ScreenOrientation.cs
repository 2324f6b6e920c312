// Stand-in for UnityEngine.ScreenOrientation (Unity engine, not available off-device).
namespace UnityEngine
{
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
}
