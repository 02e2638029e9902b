/*
 * Invalid is 0; FullScore, SomeIssuesFound and NoIssuesResolved are aliases of values 1, 2 and 3
 * in order.
 */
namespace PelvaZo.Services.Enums.TrialExpired
{
    public enum TrustedAdvisorCardState
    {
        Invalid,
        SomeIssuesResolved,
        NoIssuesResolvedSomeOpen,
        NoIssuesResolvedNoneOpen,
        FullScore = SomeIssuesResolved,
        SomeIssuesFound = NoIssuesResolvedSomeOpen,
        NoIssuesResolved = NoIssuesResolvedNoneOpen
    }
}
