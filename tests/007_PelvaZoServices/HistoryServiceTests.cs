/*
 * Drives a real scan, clean and delete through the protection service and checks what
 * HistoryService and HistoryReportParserService read back from the history log. The first test
 * writes a file the scan detects into a folder under _root and scans it with ScanAsync. It then
 * loads the reports, quarantines the detection through CleanService, rereads the report's details
 * and deletes the report. Each asynchronous step waits on a service event with a timeout. The
 * second test shows that a JSON file without the shape of a history report parses to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Draberia.Protection.Interop;
using Draberia.ProtectionService;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Xunit;

namespace PelvaZo.Tests.Services
{
    /// <summary>The history of scans and detections that the protection service's clean controller logs.</summary>
    [Collection(ProtectionServiceCollection.Name)]
    public sealed class HistoryServiceTests : ProtectionServiceTest
    {
        /// <summary>
        /// Upper bound for every wait on a service event; a missed event fails the test after 20
        /// seconds instead of hanging it.
        /// </summary>
        private static readonly TimeSpan s_timeout = TimeSpan.FromSeconds(20);

        [Fact]
        public async Task History_lists_the_scans_and_detections_the_clean_controller_logged_and_deletes_them()
        {
            var scanService = new ScanService(_valreTec, NullLoggerFactory.Instance, _unsubscription);
            var cleanService = new CleanService(_valreTec, _unsubscription);
            var historyService = new HistoryService(_valreTec, new HistoryReportParserService(_valreTec, NullLoggerFactory.Instance), NullLoggerFactory.Instance);
            _valreTec.Connect();
            // Completed only on CS_COMPLETED_NO_RESTART; every other clean state passed to the
            // handler is ignored.
            var cleaned = new TaskCompletionSource();
            cleanService.CleanStateChanged += details =>
            {
                if (details.CleanState == _CleanState.CS_COMPLETED_NO_RESTART)
                {
                    cleaned.TrySetResult();
                }
            };

            string infected = Path.Combine(Directory.CreateDirectory(Path.Combine(_root.FullName, "items")).FullName, "sample.com");
            // This content is what the scan detects, giving exactly one threat and one detection
            // in the report.
            File.WriteAllText(infected, @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
            // The intermediate results returned here are what QueueClean below is given to clean.
            string results = await ScanAsync(scanService, Path.GetDirectoryName(infected));
            await historyService.LoadReportsAsync();

            // Assert.Single fails if the history holds any report besides this scan.
            var report = Assert.Single(historyService.Reports);
            Assert.Equal(_CCHistoryLogType.CCHistoryLogType_Scan, report.Type);
            Assert.Equal(1, historyService.DetectionsCount);
            Assert.Equal(infected, report.ReportContent.Threats.Single().MainTrace.ObjectPath);

            cleanService.QueueClean(_ClientType.ClientType_UI, "test", results, [], false);
            await cleaned.Task.WaitAsync(s_timeout);
            // Details are reread after cleaning, because the report loaded earlier reflects the
            // scan before the quarantine.
            var details = await historyService.GetReportDetailsAsync(report.FilePath);

            Assert.Equal("completed", details.ReportContent.SourceDetails.ScanResult);
            Assert.Equal(1, details.ReportContent.ObjectsQuarantined);
            Assert.Equal("quarantined", details.ReportContent.Threats.Single().MainTrace.ActionTaken);

            var removed = new TaskCompletionSource<HistoryReport<ReportSummary>>();
            // The handler is attached before DeleteReport, so the removal event cannot be missed.
            historyService.ReportRemoved += removedReport => removed.TrySetResult(removedReport);
            historyService.DeleteReport(report.FilePath);

            // Only after the removal event are the list, the detection count and the file on disk
            // checked.
            Assert.Equal(report.FilePath, (await removed.Task.WaitAsync(s_timeout)).FilePath);
            Assert.Empty(historyService.Reports);
            Assert.Equal(0, historyService.DetectionsCount);
            Assert.False(File.Exists(report.FilePath));
        }

        [Fact]
        public async Task A_file_that_is_no_report_of_the_history_is_not_read()
        {
            var parser = new HistoryReportParserService(_valreTec, NullLoggerFactory.Instance);
            _valreTec.Connect();
            string other = Path.Combine(_root.FullName, "other.json");
            // Valid JSON lacking the fields of a history report; the parser returns null for it
            // rather than a report.
            File.WriteAllText(other, "{\"Id\":\"x\",\"Detections\":3}");

            Assert.Null(await parser.ParseReportDetailsAsync(other));
        }

        /// <summary>
        /// Runs a custom scan of one folder, waits for ScanState_Completed and returns the
        /// intermediate results string; internal static so other test classes can reuse it.
        /// </summary>
        internal static async Task<string> ScanAsync(IScanService scanService, string folder)
        {
            var completed = new TaskCompletionSource();
            // Attached before StartScan so a fast scan's completion is not missed.
            scanService.ScanStateChanged += state =>
            {
                if (state == ScanState.ScanState_Completed)
                {
                    completed.TrySetResult();
                }
            };
            var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
            parameters.AddCustomScanPath(folder);
            scanService.StartScan(parameters);
            await completed.Task.WaitAsync(s_timeout);
            return scanService.GetIntermediateScanResults();
        }
    }
}
