// Stand-in for UnityEngine.CustomYieldInstruction (Unity engine, not available off-device): a yield
// that keeps a coroutine waiting, frame after frame, while keepWaiting is true.
using System.Collections;

namespace UnityEngine
{
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset() { }
    }
}
