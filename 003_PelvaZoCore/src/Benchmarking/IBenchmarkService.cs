namespace PelvaZo.Core.Benchmarking;

/// <summary>
/// Times named steps grouped in sessions and reports them.
/// </summary>
public interface IBenchmarkService
{
    Benchmark CreateBenchmark(string action, string sessionName, bool startOnCreation = true);

    void EndSession(string sessionName);

    double GetSessionDuration(string sessionName);

    void WriteSessionReport(string sessionName, string version = null);

    void RemoveSession(string sessionName);

    string GetFormattedReport(string sessionName);
}
