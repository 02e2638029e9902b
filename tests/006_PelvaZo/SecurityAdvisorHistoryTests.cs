/*
 * Checks that every change of a monitored advisor item writes one history row, and that each row
 * also carries the state of every other item. The container is built, the database created, and
 * the telemetry, scan and advisor services resolved before the connection. After connecting,
 * ResolveAdvisorServices wires the change handler. The test then ignores and restores the firewall
 * item, runs a custom scan on an empty folder, and waits for the recent scans item to turn Ok.
 * Finally it reads the history ordered by timestamp.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Data.Extensions;
using PelvaZo.Data.Repositories;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Data;
using PelvaZo.Tests.Services;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The advisor's change handler as the start wires it (ResolveAdvisorServices): each change of an
/// item, by the user or by a service, is written to the advisor history with every item's state.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class SecurityAdvisorHistoryTests : ProtectionServiceTest
{
    [Fact]
    public async Task Ignoring_restoring_and_a_finished_scan_each_write_a_history_row()
    {
        using var database = new DatabaseFolder();
        var container = AppContainer.Create(_valreTec, _unsubscription);
        container.EnsureDatabaseCreated();
        container.Resolve<ITelemetryService>();
        var scanService = container.Resolve<IScanService>();
        var advisor = container.Resolve<ISecurityAdvisorService>();
        _valreTec.Connect();
        container.ResolveAdvisorServices();
        var history = container.Resolve<IAdvisorRepository>();
        var recentScans = advisor.MonitoredItems.Single(item => item.Type == MonitoredItem.RecentScans);
        // Completed from the advisor's own event, so the wait ends only once the scan's effect on
        // the recent scans item is seen. TrySetResult allows the event to fire more than once.
        var scanned = new TaskCompletionSource();
        advisor.MonitoredItemChanged += item =>
        {
            if (item == recentScans && item.State == ItemState.Ok)
            {
                scanned.TrySetResult();
            }
        };

        var firewall = advisor.MonitoredItems.Single(item => item.Type == MonitoredItem.Firewall);
        advisor.IgnoreItem(firewall);
        advisor.RestoreItem(firewall);
        var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
        parameters.AddCustomScanPath(Directory.CreateDirectory(Path.Combine(_root.FullName, "items")).FullName);
        scanService.StartScan(parameters);
        // WaitAsync throws a TimeoutException if the item has not turned Ok within twenty seconds.
        await scanned.Task.WaitAsync(TimeSpan.FromSeconds(20));

        var rows = history.GetAdvisorHistory().OrderBy(row => row.Timestamp).ToList();
        // Exactly three rows, in the order ignore, restore, scan. A row written for any other
        // change would break the match.
        Assert.Equal([MonitoredItem.Firewall, MonitoredItem.Firewall, MonitoredItem.RecentScans], rows.Select(row => row.ChangedItemType));
        Assert.True(rows[0].Firewall.Ignored);
        Assert.False(rows[1].Firewall.Ignored);
        Assert.Equal(ItemState.Ok, rows[2].RecentScans.State);
        // The scan's row also holds the firewall's current state, showing that each row is a
        // snapshot of all items.
        Assert.Equal(firewall.State, rows[2].Firewall.State);
    }
}
