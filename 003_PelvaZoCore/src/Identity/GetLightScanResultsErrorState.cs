/*
 * Http and Unexpected are aliases equal to FailedToReadApiResponse and UnknownError.
 */
namespace PelvaZo.Core.Identity;

public enum GetLightScanResultsErrorState
{
    FailedToReadApiResponse,
    Timeout,
    UnknownError,
    Http = FailedToReadApiResponse,
    Unexpected = UnknownError
}
