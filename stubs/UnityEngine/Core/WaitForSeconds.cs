// Stand-in for UnityEngine.WaitForSeconds (Unity engine, not available off-device): a coroutine waits
// this many seconds of scaled game time (Time.time).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
