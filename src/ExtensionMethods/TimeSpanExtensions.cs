using System;
using UnityEngine;

namespace ExtensionMethods
{
    public static class TimeSpanExtensions
    {
        public static TimeSpan Clamp(this TimeSpan target, TimeSpan max)
        {
            // Negative components clamp to 0 and milliseconds are dropped. For example, with
            // target 1d 5h and max 2d 3h, days is 1, and hours is capped at 24 because 1.2 < 2.1
            // total days, so the result is 1d 5h. A target at or past max gives max's components.
            var days = Mathf.Clamp(target.Days, 0, max.Days);
            var hours = target.TotalDays < max.TotalDays ? Mathf.Clamp(target.Hours, 0, 24) : max.Hours;
            var minutes = target.TotalHours < max.TotalHours ? Mathf.Clamp(target.Minutes, 0, 60) : max.Minutes;
            var seconds = target.TotalMinutes < max.TotalMinutes ? Mathf.Clamp(target.Seconds, 0, 60) : max.Seconds;
            return new TimeSpan(days, hours, minutes, seconds);
        }
    }
}
