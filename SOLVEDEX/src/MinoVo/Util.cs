using System;

namespace MinoVo
{
    /// <summary>
    /// Time and number helpers. Every client and server timestamp is in Unix seconds.
    /// </summary>
    public static class Util
    {
        public const int SECONDS_IN_A_MINUTE = 60;
        public const int SECONDS_IN_AN_HOUR = 60 * SECONDS_IN_A_MINUTE;
        public const int SECONDS_IN_A_DAY = 24 * SECONDS_IN_AN_HOUR;

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime UnixTimeStamp1970()
        {
            return Epoch;
        }

        public static double UnixUTCTimestamp()
        {
            return UnixDateTimeToTimeStamp(UnityEngine.StandIn.DeviceClock.UtcNow); // the device's clock
        }

        /// <summary>Seconds since 1970 read off the local clock, as if it were UTC.</summary>
        public static double UnixLocalTimestamp()
        {
            return (DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        public static DateTime UnixTimeStampToDateTime(double seconds)
        {
            return Epoch.AddSeconds(seconds);
        }

        public static double UnixDateTimeToTimeStamp(DateTime dateTime)
        {
            return (dateTime - Epoch).TotalSeconds;
        }

        /// <summary>"hh:mm:ss"; hours are not wrapped at a day.</summary>
        public static string SecondsToHMS(double seconds)
        {
            var total = (long)System.Math.Max(0, seconds);
            return string.Format("{0:00}:{1:00}:{2:00}", total / SECONDS_IN_AN_HOUR, total % SECONDS_IN_AN_HOUR / SECONDS_IN_A_MINUTE, total % SECONDS_IN_A_MINUTE);
        }

        /// <summary>At most <paramref name="parts"/> units from the largest non-zero one down, e.g. "1d 2h 5m".</summary>
        public static string SecondsToStringFormat(this double seconds, TimeStringFormatType format, int parts)
        {
            var total = (long)System.Math.Max(0, seconds);
            long[] sizes = { SECONDS_IN_A_DAY, SECONDS_IN_AN_HOUR, SECONDS_IN_A_MINUTE, 1 };
            string[] units = { "d", "h", "m", "s" };
            var result = string.Empty;
            for (int i = 0; i < sizes.Length && parts > 0; i++)
            {
                var amount = total / sizes[i];
                total %= sizes[i];
                if (amount == 0 && result.Length == 0)
                {
                    continue;
                }
                result += (result.Length > 0 ? " " : string.Empty) + amount + units[i];
                parts--;
            }
            return result.Length > 0 ? result : "0s";
        }

        /// <summary>1500 → "1.5K", 2000000 → "2M".</summary>
        public static string NumberToShortNotationFormat(long number)
        {
            string[] suffixes = { "", "K", "M", "B" };
            double value = number;
            int i = 0;
            while (System.Math.Abs(value) >= 1000 && i < suffixes.Length - 1)
            {
                value /= 1000;
                i++;
            }
            return value.ToString(i == 0 ? "0" : "0.#", System.Globalization.CultureInfo.InvariantCulture) + suffixes[i];
        }
    }
}
