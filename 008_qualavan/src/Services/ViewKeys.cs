/*
 * String keys naming the app's views; each value equals its constant's name and is also the prefix
 * of that view's translation keys, as TooExpensive is for TooExpensive_Heading.
 */
namespace qualavan.Services;

internal static class ViewKeys
{
    internal const string Start                = "Start";
    internal const string TooManyNotifications = "TooManyNotifications";
    internal const string TooExpensive         = "TooExpensive";
    internal const string TooExpensiveDiscount = "TooExpensiveDiscount";
    internal const string DoesntWorkProperly   = "DoesntWorkProperly";
    /// <summary>
    /// The Free, Trial and Paid suffixes here and on the Other keys match the three LicenseState
    /// names.
    /// </summary>
    internal const string GotWhatINeededFree   = "GotWhatINeededFree";
    internal const string GotWhatINeededTrial  = "GotWhatINeededTrial";
    internal const string GotWhatINeededPaid   = "GotWhatINeededPaid";
    internal const string OtherTrial           = "OtherTrial";
    internal const string OtherPaid            = "OtherPaid";
    internal const string OtherFree            = "OtherFree";
    internal const string Feedback             = "Feedback";
    internal const string LastRetention        = "LastRetention";
}
