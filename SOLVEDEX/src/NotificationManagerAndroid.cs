/*
 * Passes notification requests to a Java plugin class through Unity's JNI bridge, as static calls
 * with their arguments boxed in object arrays. The plugin class is loaded and told to Initialize
 * only when the app runs on Android. Custom notifications are first turned into a JSON string that
 * names the layout and its resources. The token methods store nothing and return an empty string.
 */
using System.Collections.Generic;
using BWMiniJSON;
using UnityEngine;

public class NotificationManagerAndroid : INotificationManager
{
    /// <summary>
    /// Static, so every instance shares the one plugin handle. It is set only by the constructor
    /// when running on Android.
    /// </summary>
    private static AndroidJavaClass pluginClass;
	private static readonly string androidPluginName = "com.minovo.notifications.LocalNotifications";

	public NotificationManagerAndroid()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            pluginClass = new AndroidJavaClass(androidPluginName);

            if (pluginClass == null)
            {
                Debug.LogError("Failed to find Android Notifications class");
            }
            else
            {
                pluginClass.CallStatic("Initialize");
            }
        }
	}

	public void RemoveAllPendingNotifications()
	{
		pluginClass.CallStatic("RemoveAllPendingNotifications");
	}

	public void RemovePendingNotification(string notificationId)
	{
		pluginClass.CallStatic("RemovePendingNotification", new object[]
		{
			notificationId
		});
	}

	public void RequestNotificationsAuthorization(string callbackId)
	{
		pluginClass.CallStatic("RequestNotificationsAuthorization", new object[]
		{
			callbackId
		});
	}

	public void ScheduleNotification(string notificationId, string title, string message, int time)
	{
		pluginClass.CallStatic("ScheduleNotification", new object[]
		{
			notificationId,
			title,
			message,
			time,
			null
		});
	}

	public void ScheduleCustomNotification(
		string notificationId,
		string layoutId,
		int time,
		List<Dictionary<string, string>> resources = null)
	{
		// Builds {"type":"custom","customLayout":{"name":layoutId,"resources":[...]}}. With no
		// resources the list is null, and MiniJSON writes it as JSON null.
		var json = new Dictionary<string, object>();
		json["type"] = "custom";
		var layout = new Dictionary<string, object>();

		layout["name"] = layoutId;
		layout["resources"] = resources;

		json["customLayout"] = layout;
		var jsonString = Json.Serialize(json);
		pluginClass.CallStatic("ScheduleCustomNotification", new object[]
		{
			notificationId, 
			jsonString,
			time
		});
	}
	
	public void SetNotificationToken(string token)
	{
	}

	public string GetNotificationToken()
	{
		return string.Empty;
	}
}
