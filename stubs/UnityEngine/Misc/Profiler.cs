// Stand-in for UnityEngine.Profiling.Profiler (Unity engine, not available off-device): the managed
// heap size for the debug stats overlay, read from the .NET garbage collector.
namespace UnityEngine.Profiling
{
    public sealed class Profiler
    {
        public static long GetMonoHeapSizeLong() { return System.GC.GetTotalMemory(false); }
    }
}
