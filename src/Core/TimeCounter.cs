/*
 * Computes countdowns to a target time and a next-day reset time. Both GetTime overloads measure
 * from a clock built from today's local date and the current UTC time of day.
 */
using System;

namespace Core
{
    public class TimeCounter
    {
        public string GetTime(DateTime targetTime)
        {
            // Local date combined with UTC time of day, so targetTime is taken to hold UTC time on
            // the local date.
            var nowDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second);
            var difference = targetTime - nowDate;

            // Uses only the hour, minute and second components, so whole days are dropped: 1 day 2
            // hours left shows as 02. Negative parts show as 00.
            return (difference.Hours > 0 ? difference.Hours.ToString("00") : "00") + "   :   " 
                + (difference.Minutes > 0 ? difference.Minutes.ToString("00") : "00") + "   :   " 
                + (difference.Seconds > 0 ? difference.Seconds.ToString("00") : "00");
        }

        /// <summary>
        /// The bool only selects this overload; its value is never read. Returns today's date
        /// carrying the remaining hours, minutes and seconds.
        /// </summary>
        public DateTime GetTime(DateTime targetTime, bool getDateTime = true)
        {
            var nowDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                       DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second);
            var difference = targetTime - nowDate;

            // Once targetTime has passed the difference counts as zero, as in the string overload.
            if (difference < TimeSpan.Zero) difference = TimeSpan.Zero;
            return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                difference.Hours, difference.Minutes, difference.Seconds);
        }

        /// <summary>
        /// Moves the target one day ahead and turns a zero hour, minute or second into 23, 59 or
        /// 59.
        /// </summary>
        public DateTime TryResetTime(DateTime targetTime)
        {
            int hour = targetTime.Hour, minute = targetTime.Minute, second = targetTime.Second,
                day = targetTime.Day + 1, month = targetTime.Month, year = targetTime.Year;
            if(hour == 0)
            {
                hour = 23;
            }

            if(minute == 0)
            {
                minute = 59;
            }

            if(second == 0)
            {
                second = 59;
            }

            // Rolls over month and year: day 31 of month 12 at 00:00:00 becomes day 1 of month 1
            // of the next year at 23:59:59.
            if (day > DateTime.DaysInMonth(year, month))
            {
                day = 1;
                month++;
            }
            if (month > 12)
            {
                month = 1;
                year++;
            }
            return new DateTime(year, month, day, hour, minute, second);
        }
    }
}
