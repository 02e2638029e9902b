using System;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services.Timers;

/// <summary>
/// A timer driven by the <see cref="ITimerSupervisor"/>: each tick of the supervisor checks
/// whether the interval has passed since the timer started or last fired. A one-shot timer
/// fires once and then marks itself disposed, so the supervisor drops it.
/// </summary>
public class SupervisedTimer : ISupervisedTimer
{
    private readonly ILogger _logger;
    private readonly TimeSpan _interval;
    private readonly Action<DateTime> _onElapsed;
    private readonly Action<Exception> _onError;
    private readonly Action _onCompleted;
    private DateTime _dueTime;
    private bool _completed;

    public SupervisedTimer(ILoggerFactory loggerFactory, TimeSpan interval, Action<DateTime> onElapsed,
        Action<Exception> onError = null, Action onCompleted = null, bool isReoccurring = false, string name = null)
    {
        _logger = loggerFactory.CreateLogger<SupervisedTimer>();
        _interval = interval;
        _onElapsed = onElapsed;
        _onError = onError;
        _onCompleted = onCompleted;
        AutoReset = isReoccurring;
        Name = name;
        Enabled = true;
        _dueTime = DateTime.UtcNow + interval;
    }

    public bool AutoReset { get; }
    public bool Enabled { get; private set; }
    public bool Disposed { get; private set; }
    public string Name { get; }

    public void OnNext(DateTime value)
    {
        if (!Enabled || Disposed || value < _dueTime)
        {
            return;
        }

        if (AutoReset)
        {
            _dueTime = value + _interval;
        }
        else
        {
            Enabled = false;
            Disposed = true;
        }

        _logger.LogDebug($"[{Name}] Timer elapsed");
        _onElapsed?.Invoke(value);
    }

    public void OnError(Exception error)
    {
        _logger.LogDebug($"[{Name}] Timer error: {error.Message}");
        _onError?.Invoke(error);
    }

    /// <summary>
    /// The supervisor completes a disabled timer on every tick until it drops it, so the
    /// completion callback runs only the first time.
    /// </summary>
    public void OnCompleted()
    {
        if (_completed)
        {
            return;
        }

        _completed = true;
        Dispose();
        _onCompleted?.Invoke();
    }

    public void Dispose()
    {
        Enabled = false;
        Disposed = true;
    }
}
