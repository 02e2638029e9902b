namespace PelvaZo.Data.Services.ScamGuard;

/// <summary>
/// Defines broad categories for ScamGuard API errors to determine appropriate recovery strategy.
/// </summary>
public enum ScamGuardErrorCategory
{
    /// <summary>
    /// Expected client errors that should not trigger retries (404, 466, invalid token, etc.)
    /// </summary>
    ClientError = 0,

    /// <summary>
    /// Server-side errors that indicate server issues (500, feature disabled, quota exceeded, etc.)
    /// </summary>
    ServerError = 1,

    /// <summary>
    /// Infrastructure/service unavailability errors (503)
    /// </summary>
    InfrastructureError = 2,

    /// <summary>
    /// Unknown network or transport errors
    /// </summary>
    NetworkError = 3,
}
