// Stand-in for UnityEngine.CrashReport (Unity engine, not available off-device): there are no native
// crash reports here.
using System;

namespace UnityEngine
{
    public sealed class CrashReport
    {
        public readonly DateTime time;
        public readonly string text;

        public static CrashReport lastReport { get { return null; } }
        public static CrashReport[] reports { get { return new CrashReport[0]; } }
    }
}
