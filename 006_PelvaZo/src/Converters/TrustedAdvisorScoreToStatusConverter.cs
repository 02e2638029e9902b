/*
 * Maps a numeric score to a translated rating word by choosing one of five status keys by range.
 */
using System.Globalization;
using System.Windows.Data;

using PelvaZo.Services;

namespace PelvaZo.Converters;

public class TrustedAdvisorScoreToStatusConverter : IValueConverter
{
    private const string STATUS_KEY_POOR = "Poor";
    private const string STATUS_KEY_FAIR = "Fair";
    private const string STATUS_KEY_GOOD = "Good";
    private const string STATUS_KEY_VERY_GOOD = "VeryGood";
    private const string STATUS_KEY_EXCELLENT = "Excellent";

    /// <summary>
    /// Only a boxed double is accepted, so an int or a string returns null. Up to 69 is Poor, up to
    /// 79 Fair, up to 94 Good, up to 99 VeryGood, and above 99 Excellent; for example, 79.5 is Good
    /// and 99.5 is Excellent.
    /// </summary>
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not double score)
        {
            return null;
        }

        // NaN fails every comparison and reaches the empty-string arm, which makes the method
        // return null.
        var statusKey = score switch
        {
            <= 69d => STATUS_KEY_POOR,
            <= 79d => STATUS_KEY_FAIR,
            <= 94d => STATUS_KEY_GOOD,
            <= 99d => STATUS_KEY_VERY_GOOD,
            > 99d => STATUS_KEY_EXCELLENT,
            _ => string.Empty
        };

        if (!string.IsNullOrEmpty(statusKey))
        {
            return TranslationService.GetValue(statusKey);
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
