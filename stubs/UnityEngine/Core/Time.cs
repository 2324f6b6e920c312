// Stand-in for UnityEngine.Time (Unity engine, not available off-device): the engine stand-in's clock.
// Every frame lasts exactly 1/60 s (deterministic): unscaled time and realtimeSinceStartup advance by
// that step, time and deltaTime by the step times timeScale.
namespace UnityEngine
{
    public static class Time
    {
        private const double Step = 1.0 / 60.0;
        private static double _time, _unscaled;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get { return (float)Step * timeScale; } }
        public static float unscaledDeltaTime { get { return (float)Step; } }
        public static float time { get { return (float)_time; } }
        public static float unscaledTime { get { return (float)_unscaled; } }
        public static float realtimeSinceStartup { get { return (float)_unscaled; } }
        public static int frameCount { get; private set; }

        internal static void Reset() { _time = _unscaled = 0; frameCount = 0; timeScale = 1f; }

        internal static void Advance()
        {
            frameCount++;
            _unscaled += Step;
            _time += Step * timeScale;
        }
    }
}
