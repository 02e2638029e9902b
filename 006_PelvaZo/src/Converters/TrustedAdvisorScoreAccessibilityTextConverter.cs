/*
 * Builds screen-reader text for a protection score from a multi-binding of a TrustedAdvisorState
 * and an int score. It returns null when fewer than two values arrive or either one has the wrong
 * type. The text is the localized score phrase followed by the score, with the localized state
 * text appended except while scanning.
 */
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Services;
using System.Globalization;
using System.Windows.Data;

namespace PelvaZo.Converters
{
    internal class TrustedAdvisorScoreAccessibilityTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length < 2 || values[0] is not TrustedAdvisorState state || values[1] is not int score)
            {
                return null;
            }

            var scoreText = TranslationService.GetValue("YourProtectionScoreIs");

            // When scanning, there is no score detail so just return the score
            if (state == TrustedAdvisorState.Scanning)
            {
                return $"{scoreText} {score}";
            }

            // The enum member name serves directly as the translation key, so every non-Scanning
            // state needs a matching entry; for example a score of 80 produces "<phrase> 80.
            // <state text>".
            var stateText = TranslationService.GetValue(state.ToString());
            return $"{scoreText} {score}. {stateText}";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
