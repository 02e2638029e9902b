/*
 * Runs two custom scans on a protection service of its own and checks that each leaves an
 * aggregate entry in the database. It then has the statistical telemetry service push those
 * entries. A fake HTTP endpoint records every request body, so the pushed JSON can be read back as
 * one push whose daily lists hold today's totals for both scans. ScanAsync waits until each scan's
 * report reaches the history before returning that scan's scanned item count, and the test sums
 * the counts for the files_scanned value. Once the push succeeds, the entries are gone from the
 * database.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Data.Extensions;
using PelvaZo.Data.Repositories;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Data;
using PelvaZo.Tests.Services;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// Statistical telemetry: the scans the history reports are kept as the day's aggregate entries in
/// the database and pushed as the measurements' daily lists. Runs with the database tests (no other
/// collection runs beside them), on a protection service of its own.
/// </summary>
[Collection("Database")]
public sealed class StatisticalTelemetryTests : ProtectionServiceTest
{
    /// <summary>
    /// Resets the database folder that the database collection shares.
    /// </summary>
    public StatisticalTelemetryTests(DatabaseFolder folder) => folder.Reset();

    [Fact]
    public async Task Two_scans_of_a_day_are_pushed_in_its_daily_lists_and_the_entries_sent_are_removed()
    {
        var container = AppContainer.Create(_valreTec, _unsubscription);
        var endpoint = new Endpoint();
        // Registered before any service that sends is resolved, so every push reaches the fake
        // endpoint.
        container.RegisterInstance<IHttpClientProvider>(endpoint);
        container.EnsureDatabaseCreated();
        var entries = container.Resolve<IStatisticalTelemetryAggregateEntryRepository>();
        var scanService = container.Resolve<IScanService>();
        var historyService = container.Resolve<IHistoryService>();
        var telemetry = container.Resolve<IStatisticalTelemetryService>();
        _valreTec.Connect();
        telemetry.Configure();

        var items = Directory.CreateDirectory(Path.Combine(_root.FullName, "items"));
        // The first scan sees only a harmless file, so it has no detection.
        File.WriteAllText(Path.Combine(items.FullName, "clean.txt"), "nothing here");
        var scanned = await ScanAsync(scanService, historyService, items.FullName);
        // Adds the standard EICAR antivirus test string, written as two literals. It gives the
        // single manual scan detection asserted below.
        File.WriteAllText(Path.Combine(items.FullName, "sample.com"), @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
        // The item counts of both scans are summed, and files_scanned has to equal that total.
        scanned += await ScanAsync(scanService, historyService, items.FullName);
        // One aggregate entry per scan so far, and nothing has been sent yet.
        Assert.Equal(2, entries.GetStatisticalTelemetryAggregateEntries().Count());

        // Loading the reports is what triggers the push checked below.
        await telemetry.OnReportsLoadedAsync();

        var pushed = JsonNode.Parse(Assert.Single(endpoint.Bodies));
        var today = DateOnly.FromDateTime(DateTime.Now).ToString("yyyy-MM-dd");
        var scansRun = Assert.Single(pushed["manual_scans_run"].AsArray());
        Assert.Equal(today, (string)scansRun["date"]);
        // One day, with the value 2 for the two scans above.
        Assert.Equal(2, (int)scansRun["value"]);
        Assert.Equal(1, (int)Assert.Single(pushed["manual_scan_detections"].AsArray())["value"]);
        Assert.Equal(scanned, (int)Assert.Single(pushed["files_scanned"].AsArray())["value"]);
        // Nothing was blocked on the web, so this list is present but empty.
        Assert.Empty(pushed["web_blocks"].AsArray());
        Assert.NotNull((string)pushed["last_manual_scan_run_timestamp"]);
        Assert.Empty(entries.GetStatisticalTelemetryAggregateEntries());
    }

    /// <summary>Runs a custom scan until its report is in the history; gives the items it scanned.</summary>
    private static async Task<int> ScanAsync(IScanService scanService, IHistoryService historyService, string folder)
    {
        // Subscribed before the scan starts, so a report that arrives quickly cannot be missed.
        var logged = new TaskCompletionSource();
        Action<HistoryReport<ReportSummary>> added = _ => logged.TrySetResult();
        historyService.ReportAdded += added;
        var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
        parameters.AddCustomScanPath(folder);
        scanService.StartScan(parameters);
        await logged.Task.WaitAsync(TimeSpan.FromSeconds(20));
        // Removed after each scan, so the next call's handler is the only one listening.
        historyService.ReportAdded -= added;
        // Read after the report has been added, so the value is the scan's final count.
        return (int)scanService.TotalScannedItems;
    }

    /// <summary>The statistics back end: takes each push.</summary>
    private sealed class Endpoint : HttpMessageHandler, IHttpClientProvider
    {
        public List<string> Bodies { get; } = [];

        /// <summary>
        /// Each client wraps this handler, so every request the service makes lands in SendAsync.
        /// </summary>
        public HttpClient GetHttpClient() => new(this);

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Bodies.Add(await request.Content!.ReadAsStringAsync(cancellationToken));
            // Answers 200 with an empty JSON object. After such an answer the service removes the
            // entries it sent, as the last assert of the test shows.
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("{}", Encoding.UTF8, "application/json") };
        }
    }
}
