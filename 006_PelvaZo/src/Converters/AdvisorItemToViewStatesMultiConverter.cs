/*
 * Collapses four bound values into one view state for a security advisor item. The checks run in a
 * fixed precedence. Any missing or mistyped input hides the item. Found major threats mark it
 * Ignored, and a disabled scanner marks it Pending. Only after that do the item's own state and,
 * for an On state, the monitored item decide the result.
 */
using System.Globalization;
using System.Windows.Data;
using PelvaZo.Core;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Enums;

namespace PelvaZo.Converters;

internal class AdvisorItemToViewStatesMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Expects at least four values, ordered as the threats flag, the scanner-disabled flag,
        // the item state and the monitored item; a shorter array makes the index access throw
        // IndexOutOfRangeException.
        if (values[0] is not bool isMajorThreatsFound)
            return AdvisorItemViewState.Hidden;
        if (values[1] is not bool isScannerDisabled)
            return AdvisorItemViewState.Hidden;
        if (values[2] is not SecurityAdvisorEnums.ItemState state)
            return AdvisorItemViewState.Hidden;
        if (values[3] is not SecurityAdvisorEnums.MonitoredItem monitoredItem)
            return AdvisorItemViewState.Hidden;

        if (isMajorThreatsFound)
        {
            return AdvisorItemViewState.Ignored;
        }
        if (isScannerDisabled)
        {
            return AdvisorItemViewState.Pending;
        }

        // For example, no threats, an enabled scanner, state On and item Webcam give Suggestion,
        // while state On with an item outside the six listed gives Error; a state not matched here
        // throws.
        return state switch
        {
            SecurityAdvisorEnums.ItemState.Off => AdvisorItemViewState.Success,
            SecurityAdvisorEnums.ItemState.Maintenance => AdvisorItemViewState.Pending,
            SecurityAdvisorEnums.ItemState.Locked => AdvisorItemViewState.Locked,
            SecurityAdvisorEnums.ItemState.UserDisabled => AdvisorItemViewState.Hidden,
            SecurityAdvisorEnums.ItemState.On => monitoredItem switch
            {
                // Each of these item suggestions has an assigned module
                // based off the current state for each case.
                // There is no exception here for now.
                SecurityAdvisorEnums.MonitoredItem.Payment
                    or SecurityAdvisorEnums.MonitoredItem.Social
                    or SecurityAdvisorEnums.MonitoredItem.Webcam
                      or SecurityAdvisorEnums.MonitoredItem.Privacy
                      or SecurityAdvisorEnums.MonitoredItem.AttackSurfaceReduction
                      or SecurityAdvisorEnums.MonitoredItem.ScamGuard => AdvisorItemViewState.Suggestion,
                _ => AdvisorItemViewState.Error
            },
            _ => throw new ArgumentOutOfRangeException("State")
        };
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
