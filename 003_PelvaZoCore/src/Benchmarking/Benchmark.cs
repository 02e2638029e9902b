using System.Diagnostics;

namespace PelvaZo.Core.Benchmarking;

/// <summary>
/// Records one action's time; Stop must run once, since the stopwatch is nulled and a
/// second call throws. Dispose after Stop does nothing.
/// </summary>
public class Benchmark(string action) : IDisposable
{
    private Stopwatch _stopwatch  = new();
    public string Action { get; init; } = action;
    public TimeSpan Duration { get; private set; }

    public void Start()
    {
        _stopwatch.Start();
    }

    public void Stop()
    {
        _stopwatch.Stop();
        Duration = _stopwatch.Elapsed;
        // Releasing the stopwatch also means Start cannot be called after Stop.
        _stopwatch = null;
    }

    public void Dispose()
    {
        if (_stopwatch != null)
            Stop();
    }
}
