/*
 * Internal outcome codes for advisor items: IDTP activation success states and Windows Updates
 * error causes.
 */
namespace PelvaZo.Services.SecurityAdvisor
{
    internal enum IDTPActivationAdvisorItemSuccess
    {
        Activated,
        Pending,
    }

    internal enum WindowsUpdatesAdvisorItemError
    {
        UpdatesTurnedOff,
        RebootRequired,
        NoUpdateInLast30Days,
        UpdatesServiceProblem
    }
}
