using System;
using System.Globalization;

namespace PelvaZo.Core.Utils;

public static class DateTimeUtils
{
    /// <summary>
    /// Reads a date given in UTC; a date without a zone counts as UTC. Null, empty or unreadable
    /// text gives null.
    /// </summary>
    public static DateTime? GetDateTimeFromUTCString(string utcString)
    {
        if (DateTime.TryParse(utcString, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var dateTime)
            || DateTime.TryParse(utcString, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dateTime))
        {
            return dateTime;
        }

        return null;
    }

    /// <summary>
    /// Formats a duration in milliseconds as days:hours:minutes:seconds, e.g. 90061000 gives
    /// "01:01:01:01".
    /// </summary>
    public static string FromMillisecondsToDDHHMMSSFormatStr(long milliseconds)
    {
        return TimeSpan.FromMilliseconds(milliseconds).ToString(@"dd\:hh\:mm\:ss", CultureInfo.InvariantCulture);
    }
}
