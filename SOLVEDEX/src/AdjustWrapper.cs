/*
 * Sends Adjust analytics events and starts the Adjust SDK, picking tokens by platform flags. The
 * two track methods choose the iOS or Android token table, build an AdjustEvent from the mapped
 * token and track it. They do nothing in the editor or in standalone builds. StartAdjust
 * configures the SDK with the app token and the environment.
 */
using System.Collections.Generic;
using MinoVo;
using com.adjust.sdk;

public class AdjustWrapper {

    /// <summary>
    /// Maps each event to its token. Only TUTORIAL_END and REVENUE have entries, so the indexer in
    /// the track methods throws KeyNotFoundException for any other event type.
    /// </summary>
    private static Dictionary<AdjustEventType, string> _androidBindings = new Dictionary<AdjustEventType, string>()
    {
        { AdjustEventType.TUTORIAL_END, "ANDROID_TUTORIAL_END_EVENT_TOKEN" },
        { AdjustEventType.REVENUE, "ANDROID_REVENUE_EVENT_TOKEN" }
    };

    private static Dictionary<AdjustEventType, string> _iosBindings = new Dictionary<AdjustEventType, string>()
    {
        { AdjustEventType.TUTORIAL_END, "IOS_TUTORIAL_END_EVENT_TOKEN"},
        { AdjustEventType.REVENUE, "IOS_REVENUE_EVENT_TOKEN" }
    };

    public static void TrackEvent(AdjustEventType eventType)
    {
       if (AppDefinesConverter.UnityEditor || AppDefinesConverter.UnityStandalone)
            return;

        // Any platform that is not iOS uses the Android tokens.
        var bindings = AppDefinesConverter.UnityIos ? _iosBindings : _androidBindings;

        var adjustEvent = new AdjustEvent(bindings[eventType]);
        Adjust.trackEvent(adjustEvent);
    }

    public static void TrackEventDouble(AdjustEventType eventType, string paramName, double value)
    {
        if (AppDefinesConverter.UnityEditor || AppDefinesConverter.UnityStandalone)
            return;

        var bindings = AppDefinesConverter.UnityIos ? _iosBindings : _androidBindings;

        var adjustEvent = new AdjustEvent(bindings[eventType]);
        // The value becomes the revenue amount, and paramName is passed as the currency argument
        // of setRevenue.
        adjustEvent.setRevenue(value, paramName);

        Adjust.trackEvent(adjustEvent);
    }

    public static void StartAdjust()
    {
        if (AppDefinesConverter.UnityEditor)
            return;

        string appToken = string.Empty;

        if (AppDefinesConverter.UnityAndroid)
        {
            appToken = "ANDROID_ADJUST_APP_TOKEN";
        }
        if (AppDefinesConverter.UnityIos)
        {
            appToken = "IOS_ADJUST_APP_TOKEN";
        }

        // A debug build reports to the Sandbox environment; any other build reports to Production.
        AdjustEnvironment environment = AppDefinesConverter.SolvedexDebug ? AdjustEnvironment.Sandbox : AdjustEnvironment.Production;
        var config = new AdjustConfig(
            appToken,
            environment,
            true); 

        config.setLogLevel(AdjustLogLevel.Suppress);
        Adjust.start(config);
    }
}
