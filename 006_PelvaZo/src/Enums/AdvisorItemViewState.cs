/*
 * Lists the view states an advisor item can show, from Success to Suggestion.
 */
namespace PelvaZo.Enums
{
    public enum AdvisorItemViewState
    {
        Success,
        Pending,
        Error,
        Ignored,
        Locked,
        Hidden,
        Suggestion
    }
}
