/*
 * Exposes FloatUtility.IsEqual as an extension method, so a float can be compared with another
 * float directly.
 */
using Minovo.Core.Utility;

namespace Minovo.Core.Extensions
{
    public static class FloatExtensions
    {
        public static bool IsEqual(this float compared, float compareTo)
        {
            return FloatUtility.IsEqual(compared, compareTo);
        }
    }
}
