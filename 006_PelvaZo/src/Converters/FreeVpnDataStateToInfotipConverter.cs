/*
 * Builds the free VPN infotip text from two bound values, the VPN state in slot 0 and the free
 * data state in slot 1, and returns a translated string.
 */
using System.Globalization;
using System.Windows.Data;

using PelvaZo.Core;
using PelvaZo.Services;

namespace PelvaZo.Converters;

internal class FreeVpnDataStateToInfotipConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Both slots are indexed directly, so the array must hold at least two items. A wrong type
        // in either slot gives the generic "InfotipFreeVpnAvailable" text.
        if (values[0] is not VpnState vpnState ||
            values[1] is not FreeVpnDataState freeVpnDataState)
        {
            return TranslationService.GetValue("InfotipFreeVpnAvailable");
        }

        // While connected, the data state is ignored and the generic text is shown.
        if (vpnState == VpnState.Connected)
        {
            return TranslationService.GetValue("InfotipFreeVpnAvailable");
        }

        // Example: when not connected, Reduced gives "InfotipFreeVpnDataUsed", UncheckedServerDown
        // gives "InfotipFreeDataUnavailable", and both UncheckedServerUp and Standard give the
        // data-available text.
        return freeVpnDataState switch
        {
            FreeVpnDataState.UncheckedServerDown => TranslationService.GetValue("InfotipFreeDataUnavailable"),
            FreeVpnDataState.UncheckedServerUp => TranslationService.GetValue("InfotipFreeVpnDataAvailable"),
            FreeVpnDataState.Standard => TranslationService.GetValue("InfotipFreeVpnDataAvailable"),
            FreeVpnDataState.Reduced => TranslationService.GetValue("InfotipFreeVpnDataUsed"),
            _ => TranslationService.GetValue("InfotipFreeVpnAvailable")
        };
    }

    /// <summary>
    /// Returns null, so no values flow back to the sources.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        return null!;
    }
}
