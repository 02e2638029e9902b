using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The scheduled scan wizard that the AddScheduledScan command opens, on the scanner as the program connects it.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class ScheduleScanTests : ProtectionServiceTest
{
    [Fact]
    public void The_wizard_schedules_the_kind_of_scan_chosen_on_its_first_step()
    {
        var container = AppContainer.Create(_valreTec, _unsubscription);
        var events = container.Resolve<IEventAggregator>();
        var scanner = container.Resolve<IScannerController>();
        _valreTec.Connect();
        var regions = container.Resolve<IRegionManager>();
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowSecondaryModalRegion });
        // The views are WPF controls; their view models stand in their place under the views' names.
        container.Register(typeof(object), typeof(ScheduleScanViewModel), "ScheduleScanView");
        container.Register(typeof(object), typeof(ScheduleScanTimeDateViewModel), "ScheduleScanTimeDateView");
        ContainerLocator.SetContainerExtension(() => container);
        _ = new MainWindowViewModel(events, regions, new IdentityNavigator(regions, NullLoggerFactory.Instance), null);
        var modal = regions.Regions[RegionNames.MainWindowSecondaryModalRegion];

        events.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScan);
        var kind = Assert.IsType<ScheduleScanViewModel>(Assert.Single(modal.ActiveViews));
        kind.ScanType = _ScanType.QuickScan;
        kind.NextCommand.Execute();
        var time = Assert.IsType<ScheduleScanTimeDateViewModel>(Assert.Single(modal.ActiveViews));
        time.Repeat = _ScheduleFrequency.Weekly;
        time.ScheduleScanCommand.Execute();

        var id = Assert.Single(scanner.GetScheduledScanIDs());
        Assert.Equal(_ScanType.QuickScan, scanner.GetScheduledScanParams(id).ScanType);
        Assert.Equal(_ScheduleFrequency.Weekly, scanner.GetScheduledScan(id).Frequency);
        Assert.Empty(modal.ActiveViews);
    }
}
