/*
 * Reads app and device details from a native Android plugin class and caches them in static
 * fields. Every getter calls Initialize the first time. On Android, Initialize creates the plugin
 * class, passes it the current activity and fills the cache. On other platforms it only sets the
 * initialized flag, so the cached values stay null or 0.
 */
using UnityEngine;

public class PlatformUtil
{
    private static readonly string androidPluginName = "com.minovo.unity.plugins.PlatformPlugin";
    public static string IOS_IDENTIFIER = "iOS";
    public static string ANDROID_IDENTIFIER = "Android";
    public static string EDITOR_IDENTIFIER = "Editor";
    private static AndroidJavaClass pluginClass;
    private static int SDKLevel;

    // Backups for the editor
    private static string countryCode;
    private static string appVersion;
    private static string bundleVersion;
    private static string appIdentifier;
    private static string bundleName;
    private static string buildNumber;
    private static string deviceId;
    private static bool initialized = false;

    public static void Initialize()
    {

        if (!initialized)
        {
            if (UnityEngine.Application.platform == RuntimePlatform.Android)
            {
                // Kept in a static field so CacheBundleInfo can call the plugin, while the using
                // blocks release the short-lived Java references once Init has run.
                pluginClass = new AndroidJavaClass(androidPluginName);
                using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity"))
                using (AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplication"))
                {
                    pluginClass.CallStatic("Init", new object[] { activity });
                    CacheBundleInfo();
                }
            }
            // This is set after the Android block, so if CacheBundleInfo throws, the flag stays
            // false and the next getter runs Initialize again.
            initialized = true;
        }
    }

    /// <summary>
    /// The parameter is not read, and the result is always the Android identifier.
    /// </summary>
    public static string GetPlatform(string forceEditorTo = null)
    {
        string r = "Unknown";
        r = ANDROID_IDENTIFIER;
        return r;
    }

    public static string GetAppVersion()
    {
        if (!initialized)
            Initialize();

        return appVersion;
    }

    public static string GetAppIdentifier()
    {
        if (!initialized)
            Initialize();

        return appIdentifier;
    }

    public static string GetBundleDisplayName()
    {
        if (!initialized)
            Initialize();

        return bundleName;
    }

    public static string GetBundleVersion()
    {
        if (!initialized)
            Initialize();

        return bundleVersion;
    }

    public static string GetDeviceId()
    {
        if (!initialized || string.IsNullOrEmpty(deviceId))
            Initialize();

        return deviceId;
    }

    public static string GetCurrentCountryCode()
    {
        if (!initialized)
            Initialize();

        return countryCode;
    }

    public static int GetSDKLevel()
    {
        if (!initialized)
            Initialize();
        return SDKLevel;
    }
        

    private static void CacheBundleInfo()
    {
        deviceId = pluginClass.CallStatic<string>("getDeviceId");
        appIdentifier = pluginClass.CallStatic<string>("getAppIdentifier");
        appVersion = pluginClass.CallStatic<string>("getAppVersion");
        // On Android, bundleVersion is always empty.
        bundleVersion = string.Empty; 
        bundleName = pluginClass.CallStatic<string>("getBundleName");
        // int.Parse throws if the plugin returns null or a non-numeric string, and the exception
        // leaves Initialize before the flag is set.
        SDKLevel = int.Parse(pluginClass.CallStatic<string>("getSDKLevel"));
        appVersion = pluginClass.CallStatic<string>("getAppVersion");
        countryCode = pluginClass.CallStatic<string>("getCountryCode");
    }
}
