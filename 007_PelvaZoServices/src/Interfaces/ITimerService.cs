/*
 * Creates interval timers. Every overload takes a callback with or without a DateTime, optional
 * onError and onCompleted callbacks, and returns an IDisposable for the caller to hold. Only the
 * CreateTimer overloads accept a name, and the CreateAutoResetTimer overloads are the auto-reset
 * variants.
 */
namespace PelvaZo.Services.Interfaces;

public interface ITimerService
{
    IDisposable CreateTimer(TimeSpan interval, Action onElapsed,
        Action<Exception>? onError = null, Action? onCompleted = null, string? name = null);

    IDisposable CreateTimer(TimeSpan interval, Action<DateTime> onElapsed,
        Action<Exception>? onError = null, Action? onCompleted = null, string? name = null);

    IDisposable CreateAutoResetTimer(TimeSpan interval,
        Action onElapsed, Action<Exception>? onError = null, Action? onCompleted = null);

    IDisposable CreateAutoResetTimer(TimeSpan interval,
        Action<DateTime> onElapsed, Action<Exception>? onError = null, Action? onCompleted = null);
}
