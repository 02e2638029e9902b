/*
 * Maps seven boolean binding values to one translated status string, testing them in a fixed
 * priority order so that transitional states win over steady ones. Any value that is not a boolean
 * true, including null or UnsetValue, counts as false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using PelvaZo.Services;

namespace PelvaZo.Converters
{
    /// <summary>
    /// Converts multiple boolean properties into a single descriptive string for the VPN connection status
    /// </summary>
    public class ConnectionStatusMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Indexes up to values[6], so fewer than seven values throws IndexOutOfRangeException.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The order of values must match the order of Bindings in the XAML.
            bool isDisconnecting = values[0] is bool v && v;
            bool isConnecting = values[1] is bool v1 && v1;
            bool isPrivate = values[2] is bool v2 && v2;
            bool isBlockedByKs = values[3] is bool v3 && v3;
            bool isPreconnectEnabled = values[4] is bool v4 && v4;
            bool isPausedByKs = values[5] is bool v5 && v5;
            bool isWFPReconnecting = values[6] is bool v6 && v6;

            // The first true flag decides the result; for example, connecting and private both
            // true gives "Connecting".
            if (isWFPReconnecting)
            {
                return TranslationService.GetValue("Rerouting");
            }
            if (isConnecting)
            {
                return isPreconnectEnabled ? TranslationService.GetValue("AutoConnecting") : TranslationService.GetValue("Connecting");
            }
            if (isDisconnecting)
            {
                return TranslationService.GetValue("Disconnecting");
            }
            // Checked before isPrivate, so paused and private together report "PausedFor".
            if(isPausedByKs)
            {
                return TranslationService.GetValue("PausedFor");
            }
            if (isPrivate)
            {
                return TranslationService.GetValue("Private");
            }
            if (isBlockedByKs)
            {
                return TranslationService.GetValue("BlockedByKillSwitch");
            }
            // Reached when every flag is false, or when only isPreconnectEnabled is true, since it
            // matters only while connecting.
            return TranslationService.GetValue("PotentiallyExposed");
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // This converter is one-way ONLY.
            return null;
        }
    }
}
