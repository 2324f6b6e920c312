/*
 * Maps slider values onto other ranges through MathUtility.ConvertRange, treating 0 to 1 as the
 * slider's range unless one is given, and converts them to decibels.
 */
using UnityEngine;
using Minovo.Core.Extensions;

namespace Minovo.Core.Utility
{
    public static class SliderUtility
    {

        public static float ToPercent(float sliderValue)
        {
            // 0 to 1
            return ToNewRangeValue(sliderValue, 0, 100);

        }

        public static float ToNewRangeValue(float currentRangeValue, float newRangeMin, float newRangeMax)
        {
            // 0 to 1
            return ToNewRangeValue(currentRangeValue, 0, 1, newRangeMin, newRangeMax);

        }

        public static float ToNewRangeValue(float currentRangeValue, float currentRangeMin, float currentRangeMax, float newRangeMin, float newRangeMax)
        {
            return MathUtility.ConvertRange(currentRangeValue, currentRangeMin, currentRangeMax, newRangeMin, newRangeMax);
        }

        public static float LinearToDecibel(float sliderValue, float decibelMinValue, float decibelMaxValue)
        {
            // Zero is special-cased because Log10(0) is negative infinity. With decibelMaxValue
            // 20, a value of 0.5 gives about −6.02 and 1 gives 0. The minimum is only returned for
            // zero, not applied as a clamp.
            return sliderValue.IsEqual(0) ? decibelMinValue : decibelMaxValue * Mathf.Log10(sliderValue);
        }

    }

}
