/*
 * Float comparison with Unity's tolerance, so values that differ only by rounding compare equal.
 */
using UnityEngine;

namespace Minovo.Core.Utility
{
    public static class FloatUtility
    {
        public static bool IsEqual(float compared, float compareTo)
        {
            return Mathf.Approximately(compared, compareTo);
        }
    }
}
