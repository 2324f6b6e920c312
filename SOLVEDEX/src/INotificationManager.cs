using System.Collections.Generic;

/// <summary>
/// Local and push notifications (implemented per platform by NotificationManager and NotificationManagerAndroid).
/// </summary>
public interface INotificationManager
{
    void RequestNotificationsAuthorization(string callbackId);
    void ScheduleNotification(string notificationId, string title, string message, int time);
    void ScheduleCustomNotification(string notificationId, string layout, int time, List<Dictionary<string, string>> resources = null);
    void RemoveAllPendingNotifications();
    void RemovePendingNotification(string notificationId);
    void SetNotificationToken(string token);
    string GetNotificationToken();
}
