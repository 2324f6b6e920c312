// Stand-in for the Facebook Unity SDK's Facebook.Unity.Utilities (not on NuGet): the Unix-time
// helper the analytics session uses.
using System;

namespace Facebook.Unity
{
    public static class Utilities
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // Whole seconds from the Unix epoch to the given time.
        public static long TotalSeconds(this DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - Epoch).TotalSeconds;
        }
    }
}
