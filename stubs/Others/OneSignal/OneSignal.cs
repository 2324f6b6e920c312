// Stand-in for the OneSignal Unity SDK's global OneSignal class and OSNotificationOpenedResult (not
// on NuGet; the OneSignalApi package is the REST client): push notifications are a device
// service, so off-device none arrives and no push ids are issued (the callbacks are never called).
using UnityEngine;

public class OneSignal : MonoBehaviour
{
    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

    public delegate void NotificationOpened(OSNotificationOpenedResult result);
    public delegate void IdsAvailableCallback(string playerID, string pushToken);

    public static OSInFocusDisplayOption inFocusDisplayType { get; set; }

    public static UnityBuilder StartInit(string appID, string googleProjectNumber = null)
    {
        return new UnityBuilder();
    }

    public static void IdsAvailable(IdsAvailableCallback inIdsAvailableDelegate)
    {
    }

    public class UnityBuilder
    {
        public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
        {
            return this;
        }

        public void EndInit()
        {
        }
    }
}

public class OSNotificationOpenedResult
{
}
