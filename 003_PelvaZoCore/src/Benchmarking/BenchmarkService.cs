using System.Collections.Concurrent;

namespace PelvaZo.Core.Benchmarking;

/// <summary>
/// A service for managing tracking elapsed time between code blocks.
/// </summary>
public class BenchmarkService : IBenchmarkService
{
    private readonly ConcurrentDictionary<string, BenchmarkSession> _benchmarkSessions = new();

    /// <summary>
    /// Creates a new benchmark within a session using an action name.
    /// </summary>
    /// <param name="action">The name of the action being benchmarked.</param>
    /// <param name="sessionName">The session to track the benchmark with.</param>
    /// <param name="startOnCreation">Optional. Automatically start the benchmark after creating it.</param>
    /// <returns>A benchmark tracking the elapsed time of the monitored action.</returns>
    public Benchmark CreateBenchmark(string action, string sessionName, bool startOnCreation = true)
    {
        // Get or create benchmark session
        var benchmarkSession = _benchmarkSessions.GetOrAdd(sessionName, name => new BenchmarkSession(name));

        // The benchmark is added to the session even if never started; it then reports a zero
        // duration.
        var benchmark = new Benchmark(action);
        benchmarkSession.AddBenchmark(benchmark);
        if (startOnCreation)
        {
            benchmark.Start();
        }

        return benchmark;
    }

    /// <summary>
    /// Stops tracking the session duration by getting the elapsed time a benchmark session has been running.
    /// </summary>
    /// <param name="sessionName">The name of the benchmark session to get elapsed time for.</param>
    public void EndSession(string sessionName)
    {
        if (_benchmarkSessions.TryGetValue(sessionName, out BenchmarkSession benchmarkSession))
        {
            // EndSession on an already ended session throws because its stopwatch was nulled.
            benchmarkSession.EndSession();
        }
    }

    /// <summary>
    /// Retrieves the total duration of a completed benchmark session.
    /// </summary>
    /// <param name="sessionName">The name of the benchmark session whose duration is requested.</param>
    /// <returns>The elapsed time in seconds for the specified completed benchmark session; <c>0</c> if the session could not be found.</returns>
    public double GetSessionDuration(string sessionName)
    {
        if (_benchmarkSessions.TryGetValue(sessionName, out BenchmarkSession benchmarkSession))
        {
            // Zero until EndSession runs, since Duration is only set there.
            return benchmarkSession.Duration;
        }

        return 0;
    }

    /// <summary>
    /// Creates a text file on the desktop to show the elapsed time for each monitored action, and the total session duration.
    /// </summary>
    /// <param name="sessionName">The name of the benchmark session to write the log for.</param>
    /// <param name="version">The version of UI extension.</param>
    public void WriteSessionReport(string sessionName, string version = null)
    {
        if (_benchmarkSessions.TryGetValue(sessionName, out BenchmarkSession benchmarkSession))
        {
            benchmarkSession.WriteReport(version);
        }
    }

    /// <summary>
    /// Removes a benchmark session from the service so it can be garbage collected.
    /// </summary>
    /// <param name="sessionName">The name of the benchmark session to remove.</param>
    public void RemoveSession(string sessionName) => _benchmarkSessions.TryRemove(sessionName, out _);

    /// <summary>
    /// Creates a formatted string to show the elapsed time for each monitored action, and the total session duration.
    /// </summary>
    /// <param name="sessionName">The name of the benchmark session to get the report from.</param>
    /// <returns>The benchmark report as a string.</returns>
    public string GetFormattedReport(string sessionName)
    {
        if (_benchmarkSessions.TryGetValue(sessionName, out BenchmarkSession benchmarkSession))
        {
            return benchmarkSession.GetFormattedReport();
        }

        return string.Empty;
    }
}
