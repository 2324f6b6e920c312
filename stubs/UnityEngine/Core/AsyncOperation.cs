// Stand-in for UnityEngine.AsyncOperation (Unity engine, not available off-device): an operation a
// coroutine can wait on; the stand-in's loads finish at once, so it is done when made.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }

        public float progress { get { return 1f; } }
    }
}
