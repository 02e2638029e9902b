/*
 * Converts a VPN connection rule type into a translated label: application, IP or port.
 */
using System.Globalization;

using PelvaZo.Services;

using Draberia.Protection.Interop;

namespace PelvaZo.Converters;

public class VPNConnectionRuleTypeToStringConverter : System.Windows.Data.IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The value is unboxed by a direct cast, so null or a value of another type throws instead
        // of falling back. Unlisted rule types give an empty string.
        return (_VPNConnectionRuleType)value switch
        {
            _VPNConnectionRuleType.vcrt_PROGRAM_NAME => TranslationService.GetValue("Application"),
            _VPNConnectionRuleType.vcrt_IP => TranslationService.GetValue("IP"),
            _VPNConnectionRuleType.vcrt_PORT => TranslationService.GetValue("Port"),
            _ => ""
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return null;
    }
}
