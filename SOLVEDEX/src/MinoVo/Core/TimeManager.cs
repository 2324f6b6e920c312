/*
 * Keeps a clock anchored to the last server timestamp: each Update adds unscaled local seconds to
 * a lapse, and CurrentTimeStamp returns anchor plus lapse. Setting LastServerTimeStamp, directly
 * or through an UpdateServerTime command delivered as a TimeManagerMessage to OnMessage, resets
 * the lapse to zero. The date helpers and the TimersConfig start and end calculations derive from
 * this clock.
 */
using System;
using System.Globalization;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core.Commands;
using UnityEngine;
using PBConfig;


namespace MinoVo.Core
{
    public class TimeManager : ITimeController, IGameMessageListener
    {
        double lastServerTimeStamp;
        double timeLapse;

        double installDate;

        public TimeManager(double installDate, double serverTime)
        {
            InstallDate = installDate;
            LastServerTimeStamp = serverTime;
        }

		public TimeManager()
		{
		}

        public double LastServerTimeStamp
        {
            get { return lastServerTimeStamp; }
            set
            {
                // Clearing the lapse here keeps local seconds counted before the sync from being
                // added on top of the new server time.
                lastServerTimeStamp = value;
                timeLapse = 0;
            }
        }

        public double InstallDate
        {
            set { installDate = value; }
        }

        public int DaysSinceInstall
        {
            get
            {
                // Both stamps are cut to their Date parts, so this counts calendar days crossed,
                // not 24-hour spans, and it ignores the lapse since the last sync.
                TimeSpan span =
                    Util.UnixTimeStampToDateTime(lastServerTimeStamp).Date -
                    Util.UnixTimeStampToDateTime(installDate).Date;
                return span.Days;
            }
        }

        public int SecondsSince1970
        {
            // Reads only the server anchor, not the lapse, so the value stays fixed between syncs;
            // the int cast truncates fractions.
            get { return (int)(Util.UnixTimeStampToDateTime(lastServerTimeStamp) - Util.UnixTimeStamp1970()).TotalSeconds; }
        }

        public int SecondsSince(int year, int month, int day, int hour = 0, int minute = 0)
        {
            return (int)(Util.UnixTimeStampToDateTime(CurrentTimeStamp()) - new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        public double HoursBetween(double earlier, double later)
        {
            return (Util.UnixTimeStampToDateTime(later) - Util.UnixTimeStampToDateTime(earlier)).TotalHours;
        }

        public void Update(double unscaledDeltaTime)
        {
            timeLapse += unscaledDeltaTime;
        }

        public double CurrentTimeStamp()
        {
            return lastServerTimeStamp + timeLapse;
        }

        public string CurrentTimeStampString()
        {
            return CurrentTimeStamp().ToString(CultureInfo.InvariantCulture);
        }

        public DateTime GetCurrentDateTime()
        {
            return Util.UnixTimeStampToDateTime(CurrentTimeStamp());
        }

        public double GetStartTime(TimersConfig timer)
        {
            // Gap between the managed clock and Util.UnixLocalTimestamp(); it is added before the
            // cycle arithmetic and removed afterwards.
            double timestampOffset = CurrentTimeStamp() - Util.UnixLocalTimestamp();

            double startTime = 0;

            if (timer.IsCyclical)
            {
                // Accepts one, two or three colon-separated parts; missing parts stay 0, and a
                // non-numeric part makes Convert.ToInt32 throw.
                string[] timeArray = timer.DailyStartTimeHMS.Split(':');
                int hour = 0;
                int minute= 0;
                int second = 0;
                if (timeArray.Length > 0)
                {
                    hour = Convert.ToInt32(timeArray[0]);
                }
                if (timeArray.Length > 1)
                {
                    minute = Convert.ToInt32(timeArray[1]);
                }
                if (timeArray.Length > 2)
                {
                    second = Convert.ToInt32(timeArray[2]);
                }

                int offsetInSeconds = hour * Util.SECONDS_IN_AN_HOUR + minute * Util.SECONDS_IN_A_MINUTE + second;

                // Steps back by the daily start offset, counts whole cycles elapsed, then maps
                // back; e.g. both offsets 0, duration 86400, clock 100000 gives cyclesElapsed 1
                // and start 86400.
                double currentTimestampWithPlatformOffset = CurrentTimeStamp() + timestampOffset - offsetInSeconds;
                double cyclesElapsed = SOLVEDEX.Math.Floor(currentTimestampWithPlatformOffset / timer.DurationTimeInSeconds);
                startTime = SOLVEDEX.Math.Floor(cyclesElapsed * timer.DurationTimeInSeconds) - timestampOffset + offsetInSeconds;
            }
            else
            {
                startTime = CurrentTimeStamp() + timestampOffset;
            }
            return startTime;
        }

        public double GetEndTime(TimersConfig timer)
        {
            double startTime = GetStartTime(timer);
            // Calls GetStartTime afresh, so a non-cyclical timer's end moves forward with the
            // clock.
            return startTime + timer.DurationTimeInSeconds;
        }

        public void OnMessage(IGameMessage message)
        {
            TimeManagerMessage messages = message as TimeManagerMessage;

            if (messages != null)
            {
                messages.Apply(this);
            }
        }
    }

    /// <summary>
    /// Wraps a TimeCommand so it can travel as a game message; TimeManager.OnMessage calls Apply,
    /// which runs the command on that manager.
    /// </summary>
    public class TimeManagerMessage : IGameMessage
    {
        readonly TimeCommand _command;

        public TimeManagerMessage(TimeCommand command)
        {
            _command = command;
        }

        public void Apply(TimeManager instance)
        {
            _command.Execute(instance);
        }

        public bool IsValid()
        {
            return _command != null;
        }
    }
}
