/*
 * Forwards notification calls to the Android wrapper built in the constructor, after moving any
 * delivery time that falls outside 9:00 to 22:00 local time to the next 9:00. The push token is
 * kept in a string setting under "notification/token". It is also queued as a save request on the
 * RPC service, and the queue is then executed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NotificationManager: INotificationManager
{
	private INotificationManager platformManager;
	private readonly StringSetting _token = new StringSetting("notification/token", string.Empty);
	private IRPCService rpcService;

	public NotificationManager(IRPCService rpcService)
	{
		this.rpcService = rpcService;
		// The Android wrapper is built whatever platform the app is running on.
		platformManager = new NotificationManagerAndroid();
	}

	public void RequestNotificationsAuthorization(string callbackId)
	{
		platformManager.RequestNotificationsAuthorization(callbackId);
	}

	public void ScheduleNotification(string notificationId, string title, string message, int time)
	{
		platformManager.ScheduleNotification(notificationId, title, message, ValidateSchedulingTime(time));
	}
	
	public void ScheduleCustomNotification(string notificationId, string layout, int time, List<Dictionary<string, string>> resources)
	{
		platformManager.ScheduleCustomNotification(notificationId, layout, ValidateSchedulingTime(time), resources);
	}


	public void RemoveAllPendingNotifications()
	{
		platformManager.RemoveAllPendingNotifications();
	}

	public void RemovePendingNotification(string notificationId)
	{
		platformManager.RemovePendingNotification(notificationId);
	}

	public void SetNotificationToken(string token)
	{
		_token.Value = token;
		// ExecuteRequests runs right after the save is queued, so this token is sent now, together
		// with anything else already queued.
		rpcService.AddRequest(RPCFactory.SaveNotificationToken(token));
		rpcService.ExecuteRequests();
	}

	public string GetNotificationToken()
	{
		return _token.Value;
	}

	/// <summary>
	/// Returns a delay in seconds from now, based on device local time. Example: a target of 23:30
	/// sets extraDays to 1, so the delay runs to 9:00 the next day. A target of 03:00 keeps its
	/// date and becomes 9:00 that morning. Targets from 9:00 up to 21:59 return the input
	/// unchanged.
	/// </summary>
	private int ValidateSchedulingTime(int time)
	{
		var scheduledDateTime = DateTime.Now.AddSeconds(time);

		//Check notification is available from 9am to 10pm
		if (scheduledDateTime.Hour >= 22 || scheduledDateTime.Hour < 9)
		{
            var extraDays = 0;
		    //The scheduled time is after 22 or next day before 9
		    //Set the time to the next day 9am
		    if (scheduledDateTime.Hour >= 22 && scheduledDateTime.Hour <= 24)
		    {
		        //After 22 but also next day, we need to skip one day
                extraDays = 1;
		    }
		    scheduledDateTime = new DateTime(scheduledDateTime.Year, scheduledDateTime.Month, scheduledDateTime.Day, 9, 0, 0);
		    scheduledDateTime = scheduledDateTime.AddDays(extraDays);

			// The result is counted from a fresh DateTime.Now, not from the original time
			// argument.
			var convertedTime = (int)(scheduledDateTime - DateTime.Now).TotalSeconds;
			return convertedTime;
		}

		return time;
	}
}
