/*
 * Formats a timestamp for a notification list: entries from today or yesterday show only the time,
 * while older ones show both date and time.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

using PelvaZo.Services;

namespace PelvaZo.Converters
{
    public class DateTimeToNotificationItemDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime date;
            if (value is DateTime dateTime)
            {
                date = dateTime;
            }
            else
            {
                // Non-DateTime values give null, which leaves the target empty.
                return null;
            }

            // ToLocalTime treats Unspecified kinds as UTC and leaves Local ones unchanged. The
            // comparison uses calendar dates only, so 23:50 yesterday against 00:10 today counts
            // as one day apart.
            var actualTime = date.ToLocalTime();
            var currentTime = DateTime.Now;

            var dateDiff = currentTime.Date - actualTime.Date;

            var currentCulture = CultureInfo.InstalledUICulture;
            var dateFormatInfo = currentCulture.DateTimeFormat;

            // A difference of 0 or 1 day gives the short time. Two or more days, or a negative
            // difference for a future timestamp, gives the installed UI culture's short date and
            // short time patterns.
            string returnedString = dateDiff.TotalDays switch
            {
                >= 0 and < 2 => actualTime.ToShortTimeString(),
                _ => actualTime.ToString(dateFormatInfo.ShortDatePattern + " " + dateFormatInfo.ShortTimePattern)
            };

            return returnedString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
