// Stand-in for UnityEngine.WaitForFixedUpdate (Unity engine, not available off-device): there is no
// physics step here, so a coroutine resumes in the next frame.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
