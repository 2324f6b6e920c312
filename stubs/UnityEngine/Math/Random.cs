// Stand-in for UnityEngine's Random (Unity engine, not available off-device): a seeded, deterministic
// generator. Range(int, int) excludes max, Range(float, float) includes it; InitState reseeds.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _rng = new System.Random(0);

        public static void InitState(int seed) => _rng = new System.Random(seed);

        public static float value => (float)_rng.NextDouble();

        // min == max gives min; min > max gives a value in (max, min], as in Unity.
        public static int Range(int min, int max) => min + (int)(_rng.NextDouble() * ((long)max - min));

        public static float Range(float min, float max) => min + (max - min) * (float)_rng.NextDouble();
    }
}
