using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Helpers;

namespace PelvaZo.Services.Timers;

/// <summary>
/// Provides a subscription pipeline that enables observers to determine when to execute,
/// notified at a 10-minute frequency
/// </summary>
public class TimerSupervisor : ITimerSupervisor
{
    private readonly ILogger _logger;

    /// <summary>
    /// Provides thread-safe tracking of registered timers
    /// </summary>
    private readonly ConcurrentDictionary<Guid, IObserver<DateTime>> _observers = new();
    /// <summary>
    /// Provides timer functionality (internally) for checking every 10 minutes for new work
    /// </summary>
    private readonly System.Timers.Timer _timer = new() { AutoReset = true };

    private int _disposed;

    /// <summary>
    /// Initializes an instance of the <see cref="TimerSupervisor">TimerSupervisor</see>.
    /// </summary>
    public TimerSupervisor(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<TimerSupervisor>();

        // Elapsed runs on a thread-pool thread, and with AutoReset a slow pass can overlap the
        // next tick, so NotifyObservers may run alongside Subscribe, unsubscribe or itself; the
        // concurrent dictionary keeps that enumeration valid.
        _timer.Elapsed += (_, _) => NotifyObservers();
        // Interval is in milliseconds: 10 × 60 × 1000 = 600000.
        _timer.Interval = TimeSpan.FromMinutes(10).TotalMilliseconds; // total milliseconds for 10 minutes
        // The first notification arrives one full interval after construction, not immediately.
        _timer.Start();
    }

    /// <summary>
    /// Subscribes a given <see cref="IObserver{T}">observer</see> to internal timer's event updates.<br />
    /// </summary>
    /// <param name="observer">Instance of timer observer</param>
    /// <returns>
    /// An instance of the <see cref="IDisposable" /> interface.
    /// </returns>
    public IDisposable Subscribe(IObserver<DateTime> observer)
    {
        if (observer == null)
        {
            throw new ArgumentNullException(nameof(observer));
        }

        // Each subscription gets its own key, so subscribing one observer twice creates two
        // entries, each removed only by its own disposable.
        var observerId = Guid.NewGuid();
        _observers.TryAdd(observerId, observer);

        return ObserverExtensions.ToDisposable(() =>
        {
            // OnCompleted fires only for the call that actually removes the entry; a repeat
            // dispose, or one after NotifyObservers dropped the entry, just logs.
            if (_observers.TryRemove(observerId, out var observer))
            {
                observer.OnCompleted();
                _logger.LogDebug("Timer unsubscribed");
                return;
            }

            _logger.LogDebug("Timer unsubscribed. Nothing to cleanup");
        });
    }

    /// <inheritdoc/>
    public void Dispose()
    {
        // The atomic 0 to 1 swap lets teardown run once even under concurrent or repeated Dispose
        // calls.
        if (1 == Interlocked.CompareExchange(ref _disposed, 1, 0))
        {
            return;
        }

        _timer.Stop();
        _timer.Dispose();

        foreach (var observer in _observers.Values)
        {
            observer.OnCompleted();
        }

        _observers.Clear();

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Notifies all registered timers at the internal frequency (10-minutes)
    /// </summary>
    public void NotifyObservers()
    {
        _logger.LogDebug("Notifying subscribed timers...");

        var destructible = new List<Guid>();
        foreach (var (key, value) in _observers)
        {
            // Only ISupervisedTimer observers receive ticks; other subscribers stay registered but
            // are never notified.
            if (value is not ISupervisedTimer observer)
            {
                continue;
            }

            _logger.LogDebug($"[{observer.Name}] Evaluating timer");

            // Removal waits until the enumeration finishes.
            if (observer.Disposed)
            {
                _logger.LogDebug($"[{observer.Name}] Marking timer for disposal");
                destructible.Add(key);
                continue;
            }

            try
            {
                _logger.LogDebug($"[{observer.Name}] Invoking [OnNext] for timer");
                observer.OnNext(DateTime.UtcNow);
            }
            catch (Exception ex)
            {
                _logger.LogDebug($"[{observer.Name}] Error in [OnNext] for timer");
                // The exception goes to that observer's own OnError, so the remaining observers
                // still get this tick.
                observer.OnError(ex);
            }

            // A disabled timer is not removed here, so it receives OnCompleted on every tick while
            // it stays subscribed.
            if (!observer.Enabled)
            {
                _logger.LogDebug($"[{observer.Name}] Invoking [OnCompleted] for timer");
                observer.OnCompleted();
            }
        }

        foreach (var observerId in destructible)
        {
            _observers.TryRemove(observerId, out _);
        }

        destructible.Clear();

        _logger.LogDebug("Notified subscribed timers");
    }
}
