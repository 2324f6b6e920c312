// Stand-in for UnityEngine.SystemLanguage (Unity engine, not available off-device): the device
// languages the game names.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English = 10, French = 14, German = 15, Italian = 21, Portuguese = 28, Russian = 30, Spanish = 34, Unknown = 42
    }
}
