// Stand-in for the Adjust SDK (com.adjust.sdk: Adjust, AdjustConfig, AdjustEvent and their enums;
// not on NuGet): attribution tracking is a device service whose servers are not reachable off-device:
// the tracked events stay in its queue (Tracked: event token, revenue or null) and each one is logged.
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
        internal readonly string Token;
        internal double? Revenue;

        public AdjustEvent(string eventToken) { Token = eventToken; }

        public void setRevenue(double amount, string currency) { Revenue = amount; }
    }

    public class Adjust : MonoBehaviour
    {
        public static void start(AdjustConfig adjustConfig) { }

        public static readonly System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double?>> Tracked =
            new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double?>>();

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            Tracked.Add(new System.Collections.Generic.KeyValuePair<string, double?>(adjustEvent.Token, adjustEvent.Revenue));
            Debug.Log("attribution: " + adjustEvent.Token);
        }
    }
}
