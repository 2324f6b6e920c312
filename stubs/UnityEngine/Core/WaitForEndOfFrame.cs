// Stand-in for UnityEngine.WaitForEndOfFrame (Unity engine, not available off-device): a coroutine
// resumes at the end of the current frame, after LateUpdate.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
