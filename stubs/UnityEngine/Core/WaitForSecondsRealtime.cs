// Stand-in for UnityEngine.WaitForSecondsRealtime (Unity engine, not available off-device): waits this
// many seconds of unscaled time (Time.realtimeSinceStartup, which the engine stand-in advances per frame).
namespace UnityEngine
{
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float _until;

        public WaitForSecondsRealtime(float time) { _until = Time.realtimeSinceStartup + time; }

        public override bool keepWaiting { get { return Time.realtimeSinceStartup < _until; } }
    }
}
