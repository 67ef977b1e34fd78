/*
 * Converts between DateTime values and whole Unix seconds counted from the UTC epoch in _epoch.
 */
using System;

public class DateOptions
{
    private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Unix seconds of a UTC time.
    /// </summary>
    public static long ConvertToTimestamp(DateTime value)
    {
        // The cast drops any fraction, so 90.7 seconds gives 90.
        return (long)(value - _epoch).TotalSeconds;
    }

    public static DateTime UnixTimeStampToDateTimeSeconds(long timestamp)
    {
        return _epoch.AddSeconds(timestamp);
    }
}
