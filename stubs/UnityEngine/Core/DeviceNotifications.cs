// Stand-in for the device's local notifications: the Android notifications plugin that the game reaches
// through AndroidJavaClass (a class named *.LocalNotifications) and the alarms the system keeps for it.
// Its static calls schedule a notification by id (a title and message, or a custom layout, in a number of
// seconds) and remove one or all pending ones; the pending ones are kept here, as the system keeps them
// after the app has gone, and each one scheduled is logged. Nothing is shown: off-device nothing fires.
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    public static class DeviceNotifications
    {
        public sealed class Notification
        {
            public string Id, Title, Message, Layout;
            public int Seconds;
        }

        private static readonly Dictionary<string, Notification> PendingById = new Dictionary<string, Notification>();

        public static IReadOnlyDictionary<string, Notification> Pending { get { return PendingById; } }

        internal static void Call(string className, string methodName, object[] args)
        {
            if (className == null || !className.EndsWith(".LocalNotifications")) return;
            switch (methodName)
            {
                case "ScheduleNotification":
                    Schedule(new Notification { Id = (string)args[0], Title = (string)args[1], Message = (string)args[2], Seconds = (int)args[3] });
                    break;
                case "ScheduleCustomNotification":
                    Schedule(new Notification { Id = (string)args[0], Layout = (string)args[1], Seconds = (int)args[2] });
                    break;
                case "RemovePendingNotification":
                    PendingById.Remove((string)args[0]);
                    break;
                case "RemoveAllPendingNotifications":
                    PendingById.Clear();
                    break;
            }
        }

        private static void Schedule(Notification notification)
        {
            PendingById[notification.Id] = notification;
            Debug.Log(string.Format("device: notification {0} in {1} s: {2}", notification.Id, notification.Seconds,
                notification.Layout ?? notification.Title + " - " + notification.Message));
        }
    }
}
