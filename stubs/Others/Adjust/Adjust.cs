// Stand-in for the Adjust SDK (com.adjust.sdk: Adjust, AdjustConfig, AdjustEvent and their enums;
// not on NuGet): attribution tracking is a device service, so off-device start and trackEvent
// send nothing.
using UnityEngine;

namespace com.adjust.sdk
{
    public enum AdjustEnvironment { Sandbox, Production }

    public enum AdjustLogLevel { Suppress }

    public class AdjustConfig
    {
        public AdjustConfig(string appToken, AdjustEnvironment environment, bool allowSuppressLogLevel) { }

        public void setLogLevel(AdjustLogLevel logLevel) { }
    }

    public class AdjustEvent
    {
        public AdjustEvent(string eventToken) { }

        public void setRevenue(double amount, string currency) { }
    }

    public class Adjust : MonoBehaviour
    {
        public static void start(AdjustConfig adjustConfig) { }

        public static void trackEvent(AdjustEvent adjustEvent) { }
    }
}
