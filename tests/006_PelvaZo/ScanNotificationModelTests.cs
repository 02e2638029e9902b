/*
 * Runs real scans through ScanService and CleanService on the _valreTec connection, with a
 * ScanNotificationModel built over them. A fake INotificationsManager records each
 * ScanNotification passed to its Add method. Each test writes files under the test root's items
 * folder, sets custom scan parameters, starts a scan and waits for it to end. It then asserts that
 * exactly one notification was recorded and checks its flags. The services are made before Connect
 * is called, and the model is built before any scan starts, so it sees each scan from its
 * beginning.
 */
using Draberia.Protection.Interop;
using Draberia.ProtectionService;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Models.NotificationModels;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Notifications;
using PelvaZo.Tests.Services;
using Prism.Events;
using Xunit;
using ScanParameters = PelvaZo.Services.ScanParameters;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The scan-complete notice: a scan run by the scan service through the protection service's
/// stand-in ends in one completion notification that tells whether it found threats.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class ScanNotificationModelTests : ProtectionServiceTest
{
    [Fact]
    public async Task A_finished_scan_adds_one_completion_notification_that_tells_it_found_a_threat()
    {
        var scanService = new ScanService(_valreTec, NullLoggerFactory.Instance, _unsubscription);
        var cleanService = new CleanService(_valreTec, _unsubscription);
        _valreTec.Connect();
        var shown = new List<ScanNotification>();
        // The handler sees every call made on the fake and tells them apart by method name; only
        // Add is recorded, and every call returns null.
        var notifications = Fake.Of<INotificationsManager>((method, args) =>
        {
            if (method.Name == nameof(INotificationsManager.Add))
            {
                // Add can be called from the scan's own thread while the test thread polls the
                // count, so the list is locked while it grows.
                lock (shown)
                {
                    shown.Add((ScanNotification)args[0]);
                }
            }

            return null;
        });
        // The model is not kept: it works only through the services and event aggregator it is
        // given.
        _ = new ScanNotificationModel(cleanService, scanService, new EventAggregator(), notifications);

        string folder = Directory.CreateDirectory(Path.Combine(_root.FullName, "items")).FullName;
        // The assertions below depend on the scanner reporting this file as a threat.
        File.WriteAllText(Path.Combine(folder, "sample.com"), @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
        var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
        // With AutoClean off, the detection is left for the user, and the notification reports
        // AutoClean as false.
        parameters.AutoClean = false;
        parameters.AddCustomScanPath(folder);
        scanService.StartScan(parameters);

        // Waits for both a Completed state and at least one notification, for at most 20 seconds.
        // On timeout the loop just ends, and Assert.Single fails on whatever count was reached.
        var deadline = DateTime.UtcNow.AddSeconds(20);
        while ((scanService.GetScanState() != ScanState.Completed || shown.Count == 0) && DateTime.UtcNow < deadline)
        {
            await Task.Delay(50);
        }

        var notification = Assert.Single(shown);
        Assert.True(notification.HasDetections);
        Assert.False(notification.PupOrPumOnly);
        Assert.False(notification.AutoClean);
    }

    [Fact]
    public async Task A_scan_after_a_cancelled_one_adds_one_completion_notification()
    {
        var (scanService, shown) = StartModel();
        string folder = FolderWith("clean.txt", "nothing here");
        var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
        parameters.AutoClean = false;
        parameters.AddCustomScanPath(folder);
        // The scan pauses on its own thread as it reports it started, before it walks a file, so it can't complete first.
        Action<ScanState> pauseOnStart = state =>
        {
            if (state == ScanState.Scanning)
            {
                scanService.PauseScan();
            }
        };
        scanService.ScanStateChanged += pauseOnStart;
        scanService.StartScan(parameters);
        scanService.CancelScan();
        var deadline = DateTime.UtcNow.AddSeconds(20);
        while (scanService.GetScanState() != ScanState.Cancelled && DateTime.UtcNow < deadline)
        {
            await Task.Delay(50);
        }

        // Detached before the second scan, which would otherwise pause as it starts, so
        // RunToEndAsync would time out.
        scanService.ScanStateChanged -= pauseOnStart;
        Assert.Equal(ScanState.Cancelled, scanService.GetScanState());
        // The second, clean run gives the one expected notification, so the cancelled run added
        // none.
        await RunToEndAsync(scanService, parameters);

        var notification = Assert.Single(shown);
        // Only a plain text file was scanned, so nothing is detected.
        Assert.False(notification.HasDetections);
    }

    [Fact]
    public async Task With_auto_clean_a_scan_that_finds_nothing_adds_a_completion_notification()
    {
        var (scanService, shown) = StartModel();
        string folder = FolderWith("clean.txt", "nothing here");
        var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
        parameters.AutoClean = true;
        parameters.AddCustomScanPath(folder);

        await RunToEndAsync(scanService, parameters);

        var notification = Assert.Single(shown);
        Assert.False(notification.HasDetections);
        // The AutoClean choice is carried into the notification even when nothing was found to
        // clean.
        Assert.True(notification.AutoClean);
    }

    /// <summary>The model as App makes it, on the stand-in's scan and clean services; gives the notifications it adds.</summary>
    private (ScanService ScanService, List<ScanNotification> Shown) StartModel()
    {
        var scanService = new ScanService(_valreTec, NullLoggerFactory.Instance, _unsubscription);
        var cleanService = new CleanService(_valreTec, _unsubscription);
        _valreTec.Connect();
        var shown = new List<ScanNotification>();
        var notifications = Fake.Of<INotificationsManager>((method, args) =>
        {
            if (method.Name == nameof(INotificationsManager.Add))
            {
                lock (shown)
                {
                    shown.Add((ScanNotification)args[0]);
                }
            }

            return null;
        });
        _ = new ScanNotificationModel(cleanService, scanService, new EventAggregator(), notifications);
        return (scanService, shown);
    }

    private string FolderWith(string name, string content)
    {
        // CreateDirectory also returns a folder that already exists, so every call within a test
        // shares the same items folder.
        string folder = Directory.CreateDirectory(Path.Combine(_root.FullName, "items")).FullName;
        File.WriteAllText(Path.Combine(folder, name), content);
        return folder;
    }

    /// <summary>
    /// Runs a scan until it completes. The end is awaited through a handler attached after the
    /// model's own, so every handler of the model has run by then.
    /// </summary>
    private static async Task RunToEndAsync(ScanService scanService, ScanParameters parameters)
    {
        var completed = new TaskCompletionSource();
        Action<ScanState> onState = state =>
        {
            if (state == ScanState.Completed)
            {
                // TrySetResult rather than SetResult, so a second Completed report does not throw.
                completed.TrySetResult();
            }
        };
        // Each ScanStartedEvent attaches onState again; a repeated attach only calls TrySetResult
        // on a task that is already done.
        scanService.ScanStartedEvent += () => scanService.ScanStateChanged += onState;
        scanService.StartScan(parameters);
        // WaitAsync throws a TimeoutException after 20 seconds instead of hanging the test.
        await completed.Task.WaitAsync(TimeSpan.FromSeconds(20));
    }
}
