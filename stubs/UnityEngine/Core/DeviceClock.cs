// Part of the Unity engine stand-in (no Unity counterpart): the device's own clock, which the game reads
// through System.DateTime. On a device the clock runs on while the app sleeps in the background, and its
// owner may set it ahead or back; here a test or a typed command does that by moving it (Advance).
using System;

namespace UnityEngine.StandIn
{
    public static class DeviceClock
    {
        private static TimeSpan _offset;

        public static DateTime UtcNow { get { return DateTime.UtcNow + _offset; } }

        public static void Advance(double seconds) { _offset += TimeSpan.FromSeconds(seconds); }
    }
}
