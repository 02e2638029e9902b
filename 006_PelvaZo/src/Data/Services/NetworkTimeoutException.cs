using System;

namespace PelvaZo.Data.Services;

/// <summary>
/// Exception thrown when a ScamGuard API request times out.
/// </summary>
public class NetworkTimeoutException : Exception
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkTimeoutException"/> class.
    /// </summary>
    /// <param name="message">The exception message.</param>
    public NetworkTimeoutException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkTimeoutException"/> class.
    /// </summary>
    /// <param name="message">The exception message.</param>
    /// <param name="innerException">The inner exception.</param>
    public NetworkTimeoutException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
