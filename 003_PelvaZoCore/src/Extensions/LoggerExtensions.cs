using System;

// In the logging namespace so that every file that logs through an ILogger finds these.
namespace Microsoft.Extensions.Logging;

/// <summary>
/// Short logging calls used across the program. The message is logged as a value, not as a
/// template, so braces in it are written as they are.
/// </summary>
public static class PelvaZoLoggerExtensions
{
    public static void Debug(this ILogger logger, string message) => logger.LogDebug("{Message}", message);

    public static void Debug(this ILogger logger, Exception exception, string message = "") => logger.LogDebug(exception, "{Message}", message);

    public static void Info(this ILogger logger, string message) => logger.LogInformation("{Message}", message);

    public static void Info(this ILogger logger, Exception exception, string message = "") => logger.LogInformation(exception, "{Message}", message);

    public static void Warning(this ILogger logger, string message) => logger.LogWarning("{Message}", message);

    public static void Warning(this ILogger logger, Exception exception, string message = "") => logger.LogWarning(exception, "{Message}", message);

    public static void Error(this ILogger logger, string message) => logger.LogError("{Message}", message);

    public static void Error(this ILogger logger, Exception exception, string message = "") => logger.LogError(exception, "{Message}", message);
}
