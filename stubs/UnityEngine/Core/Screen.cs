// Stand-in for UnityEngine.Screen (Unity engine, not available off-device): the stand-in's screen is a
// fixed 1920x1080 landscape display at 160 dpi; orientation and sleep timeout are kept as set.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static float dpi { get { return 160f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
