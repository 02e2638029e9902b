using System;
using PelvaZo.Data.Services.ScamGuard;

namespace PelvaZo.Data.Services;

/// <summary>
/// Exception thrown when the ScamGuard API returns an error response.
/// </summary>
public class ScamGuardApiException : Exception
{
    /// <summary>
    /// The parsed error information from the API response.
    /// </summary>
    public ScamGuardErrorInfo ErrorInfo { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ScamGuardApiException"/> class.
    /// </summary>
    /// <param name="message">The exception message.</param>
    /// <param name="errorInfo">The parsed error information.</param>
    public ScamGuardApiException(string message, ScamGuardErrorInfo errorInfo) : base(message)
    {
        // Stored exactly as passed with no null check, so ErrorInfo can be null; the message comes
        // from the caller and is never derived from this error info.
        ErrorInfo = errorInfo;
    }
}
