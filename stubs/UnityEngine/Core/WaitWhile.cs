// Stand-in for UnityEngine.WaitWhile (Unity engine, not available off-device): waits while the
// predicate is true.
using System;

namespace UnityEngine
{
    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitWhile(Func<bool> predicate) { _predicate = predicate; }

        public override bool keepWaiting { get { return _predicate(); } }
    }
}
