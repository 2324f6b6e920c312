// Stand-in for UnityEngine.WaitUntil (Unity engine, not available off-device): waits until the
// predicate is true.
using System;

namespace UnityEngine
{
    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate) { _predicate = predicate; }

        public override bool keepWaiting { get { return !_predicate(); } }
    }
}
