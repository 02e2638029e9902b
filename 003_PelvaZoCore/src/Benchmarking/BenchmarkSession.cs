/*
 * Times one named session from construction until EndSession and keeps its benchmarks in a list,
 * which is locked when adding and formatting. Reports are built from that list either as one line
 * of text or as a file on the desktop. EndSession must run before reporting, because Duration
 * stays 0 until then, and it must run only once, because a second call throws on the nulled
 * stopwatch.
 */
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PelvaZo.Core.Benchmarking;

public class BenchmarkSession(string name)
{
    private readonly object _lock = new object();
    private readonly List<Benchmark> _benchmarks = [];
    private Stopwatch _sessionStopwatch = Stopwatch.StartNew();
    public string Name { get; init; } = name;
    public double Duration { get; private set; }

    public void AddBenchmark(Benchmark benchmark)
    {
        lock (_lock)
        {
            _benchmarks.Add(benchmark);
        }
    }

    public void EndSession()
    {
        _sessionStopwatch.Stop();
        // Stored in seconds, so a 1.5-second session prints as 1.5000 in the four-decimal formats
        // below.
        Duration = _sessionStopwatch.Elapsed.TotalSeconds;
        _sessionStopwatch = null;
    }

    public string GetFormattedReport()
    {
        var builder = new StringBuilder();
        builder.Append($"{Name} benchmark ({Duration:0.0000}s): ");

        lock (_lock)
        {
            foreach (Benchmark benchmark in _benchmarks)
            {
                builder.Append($"[{benchmark.Action}: {benchmark.Duration.TotalSeconds:0.0000}s] ");
            }
        }

        // TrimEnd drops the space left after the last bracketed entry.
        return builder.ToString().TrimEnd();
    }

    public void WriteReport(string version)
    {
        var dateTime = DateTime.Now;
        // The name has only hours, minutes and seconds, so a second report within the same second
        // overwrites the first through FileMode.Create.
        var fileName = $"MB5_{version}_{Name}_Benchmark_{dateTime:HH-mm-ss}.txt";
        var sb = new StringBuilder();
        foreach (Benchmark benchmark in _benchmarks)
        {
            sb.AppendLine($"Duration: {benchmark.Duration.TotalSeconds:0.0000} --- Action: {benchmark.Action}");
        }

        sb.AppendLine();
        sb.Append(
            $"MB5 {version} {Name} benchmark completed at {dateTime:HH:mm:ss:ffff} with a total duration of: {Duration:0.0000} seconds");

        try
        {
            using FileStream dest = new FileStream(
                Path.Join(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), fileName),
                FileMode.Create, FileAccess.Write, FileShare.ReadWrite
            );

            using StreamWriter writer = new StreamWriter(dest, Encoding.UTF8);
            writer.Write(sb.ToString());
        }
        catch
        {
        }
    }
}
