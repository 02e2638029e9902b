/*
 * Turns a schedule frequency into its localized label through TranslationService, using one
 * translation key per frequency. Any member without a case gives an empty string, and ConvertBack
 * passes the value through unchanged.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services;
using System;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    public class FrequencyEnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing requires the value to be a _ScheduleFrequency; null or any other type
            // throws here rather than reaching the empty-string return.
            switch ((_ScheduleFrequency)value)
            {
                case _ScheduleFrequency.SCHEDULE_FREQ_ONE_TIME:
                    return TranslationService.GetValue("OneTime");
                case _ScheduleFrequency.SCHEDULE_FREQ_EVERY_HOUR:
                    return TranslationService.GetValue("EveryHour");
                case _ScheduleFrequency.SCHEDULE_FREQ_DAILY:
                    return TranslationService.GetValue("EveryDay");
                case _ScheduleFrequency.SCHEDULE_FREQ_WEEKLY:
                    return TranslationService.GetValue("EveryWeek");
                case _ScheduleFrequency.SCHEDULE_FREQ_MONTHLY:
                    return TranslationService.GetValue("EveryMonth");
                case _ScheduleFrequency.SCHEDULE_FREQ_ON_SYSTEM_STARTUP:
                    return TranslationService.GetValue("OnReboot");
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>  value;

    }
}
