/*
 * Chooses a border Style from two bound booleans. It returns the highlighted style only when both
 * are false and the primary style in every other case, including too few values or non-bool
 * values.
 */
namespace PelvaZo.Converters.Identity;

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


internal class IdentityDfpCardScanToStyleConverter : IMultiValueConverter
{
    private const string BORDER_PRIMARY_STYLE = "MB5.Border.Primary";
    private const string BORDER_HIGHLIGHTED_STYLE = "MB5.Border.Highlighted";

    /// <summary>
    /// Styles are read from Application.Current.Resources on each call.
    /// </summary>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        bool isPersonalCard;
        bool showIcon;

        if (values != null &&
            values.Length >= 2 &&
            values[0] is bool valueToCheck &&
            values[1] is bool isPrimaryCard)
        {
            isPersonalCard = valueToCheck;
            showIcon = isPrimaryCard;
        }
        else
        {
            return (Style)Application.Current.Resources[BORDER_PRIMARY_STYLE];
        }

        // Example: (false, true) and (true, false) give primary, while (false, false) reaches the
        // next line and gives highlighted.
        if (showIcon)
        {
            return (Style)Application.Current.Resources[BORDER_PRIMARY_STYLE];
        }

        string style = isPersonalCard ? BORDER_PRIMARY_STYLE : BORDER_HIGHLIGHTED_STYLE;

        return (Style)Application.Current.Resources[style];
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
