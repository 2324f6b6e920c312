/*
 * Linear mapping of a value from one range onto another, e.g. 0.5 of 0..1 onto 0..100 gives 50.
 */
namespace Minovo.Core.Utility
{
    public static class MathUtility
    {
        public static float ConvertRange(float value, float fromMin, float fromMax, float toMin, float toMax)
        {
            return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
        }
    }
}
