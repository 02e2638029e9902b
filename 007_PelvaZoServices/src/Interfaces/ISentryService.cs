/*
 * Sets up Sentry error reporting and keeps handlers per exception type.
 * RemoveExceptionEventHandler takes no handler, so handlers are keyed by TException alone.
 * HandleExceptionEvent returns bool for a given exception and its SentryEvent.
 */
using Sentry;

namespace PelvaZo.Services.Interfaces;

public interface ISentryService : IDisposable
{
    void Configure();
    void AddExceptionEventHandler<TException>(Action<TException, SentryEvent> handler) where TException : Exception;
    void RemoveExceptionEventHandler<TException>() where TException : Exception;
    bool HandleExceptionEvent(Exception exception, SentryEvent sentryEvent);
}
