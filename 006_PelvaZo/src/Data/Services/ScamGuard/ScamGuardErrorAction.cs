namespace PelvaZo.Data.Services.ScamGuard;

/// <summary>
/// Defines the appropriate recovery action for handling a specific error.
/// </summary>
public enum ScamGuardErrorAction
{
    /// <summary>
    /// Retry the operation with exponential backoff delay.
    /// Used for: InfrastructureError, NetworkError
    /// Implementation: Calculate delay based on attempt number, wait, then retry
    /// </summary>
    RetryWithBackoff = 0,

    /// <summary>
    /// Retry the operation immediately without delay.
    /// Used for: ClientError.BadRefreshToken
    /// Implementation: Check local cache for refresh token (no API call), retry if found
    /// </summary>
    RetryImmediately = 1,

    /// <summary>
    /// Retry and resend full chat history in the next request.
    /// Used for: ClientError.ChatHistoryMissing
    /// Implementation: Set flag to regenerate and send chat history, retry immediately
    /// </summary>
    ResendFullHistory = 2,

    /// <summary>
    /// Stop retrying and require user intervention/restart.
    /// Used for: ClientError.MissingAccessToken, ClientError.BadPayload
    /// Implementation: Clear relevant cache data and stop all further attempts
    /// </summary>
    UserIntervention = 3,

    /// <summary>
    /// Stop retrying and fail the operation with an appropriate message.
    /// Used for: ServerError.FeatureDisabled, ServerError.ChatLimitExceeded, ServerError.ProviderExhausted
    /// Implementation: Same as UserIntervention - clear cache and stop all attempts
    /// </summary>
    Fail = 4,

    /// <summary>
    /// The names the API and the service switch on: Retry is the retry with backoff and ShowError
    /// the failure shown to the user; the other three end the call with an error response.
    /// </summary>
    Retry = RetryWithBackoff,
    ShowError = Fail,
    Authenticate = 5,
    WaitAndContinue = 6,
    ModifyRequest = 7,
}
