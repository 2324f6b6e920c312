// Stand-in for UnityEngine.YieldInstruction (Unity engine, not available off-device): the base of the
// objects a coroutine yields to wait on.
namespace UnityEngine
{
    public class YieldInstruction { }
}
