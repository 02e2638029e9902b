/*
 * Five distinct values; Hidden, NotStarted, Started and Failure are aliases of earlier members.
 */
namespace PelvaZo.Core.Identity;

public enum LightDFPScanState
{
    NoEmail,
    Pending,
    InProgress,
    Completed,
    Error,
    Hidden = NoEmail,
    NotStarted = Pending,
    Started = InProgress,
    Failure = Error
}
