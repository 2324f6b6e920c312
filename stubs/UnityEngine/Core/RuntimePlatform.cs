// Stand-in for UnityEngine.RuntimePlatform (Unity engine, not available off-device): platforms; the
// stand-in runs as Android, the build's platform.
namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
}
