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
            // total days, so the result is 1d 5h.
            var days = Mathf.Clamp(target.Days, 0, max.Days);
            var hours = Mathf.Clamp(target.Hours, 0, target.TotalDays < max.TotalDays ? 24 : max.Hours);
            var minutes = Mathf.Clamp(target.Minutes, 0, target.TotalHours < max.TotalHours ? 60 : max.Minutes);
            var seconds = Mathf.Clamp(target.Seconds, 0, target.TotalMinutes < max.TotalMinutes ? 60 : max.Seconds);
            return new TimeSpan(days, hours, minutes, seconds);
        }
    }
}
