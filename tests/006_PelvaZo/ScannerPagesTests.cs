using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The scanner's screens on the scanner as the program connects it: the scanner modal's pages follow
/// a scan to its threats, and the advanced scanner modal starts its scans.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class ScannerPagesTests : ProtectionServiceTest
{
    private static readonly TimeSpan s_timeout = TimeSpan.FromSeconds(30);

    [Fact]
    public void A_scan_that_finds_a_threat_opens_the_threats_page_which_quarantines_it_and_then_closes()
    {
        Run((container, events, regions) =>
        {
            var scanService = container.Resolve<IScanService>();
            var folder = Directory.CreateDirectory(Path.Combine(_root.FullName, "items")).FullName;
            var infected = Path.Combine(folder, "sample.com");
            File.WriteAllText(infected, @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
            events.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.Scanner, new NavigationParameters { { "tab", ScannerTab.ScanStatus } });
            var pages = regions.Regions[RegionNames.ScannerContentRegion];
            var select = Assert.IsType<ScanSelectViewModel>(Assert.Single(pages.ActiveViews));

            // Handlers run in the order they were added: the scanner's pages have moved by the time these run.
            using var completed = new ManualResetEventSlim();
            scanService.ScanStateChanged += state => { if (state == ScanState.Completed) completed.Set(); };
            var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
            parameters.AddCustomScanPath(folder);
            scanService.StartScan(parameters);
            Assert.True(completed.Wait(s_timeout));

            var threats = Assert.IsType<ScanThreatsViewModel>(Assert.Single(pages.ActiveViews));
            Assert.Equal(infected, Assert.Single(threats.Threats).Location);
            using var cleaned = new ManualResetEventSlim();
            container.Resolve<ICleanService>().CleanStateChanged += _ => { if (threats.AreThreatsResolved) cleaned.Set(); };
            threats.QuarantineCommand.Execute("btnQuarantine");
            Assert.True(cleaned.Wait(s_timeout));
            Assert.False(File.Exists(infected));
            Assert.Equal("Success! 1 threat resolved", threats.QuarantineResults);

            threats.CloseCommand.Execute("btnClose");
            // The results page: the last scan's summary, another page than the selection the scanner opened on.
            Assert.NotSame(select, Assert.IsType<ScanSelectViewModel>(Assert.Single(pages.ActiveViews)));
            Assert.False(container.Resolve<IScannerNavigator>().ShowThreatsPage);
        });
    }

    [Fact]
    public void The_advanced_scanner_starts_a_deep_scan_and_a_quick_scan_and_closes()
    {
        Run((container, events, regions) =>
        {
            var scanService = container.Resolve<IScanService>();
            // A scan of few files may end on its own before it is cancelled.
            var cancelled = new SemaphoreSlim(0);
            scanService.ScanStateChanged += state => { if (state is ScanState.Cancelled or ScanState.Completed) cancelled.Release(); };
            var modal = regions.Regions[RegionNames.MainWindowSecondaryModalRegion];
            events.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.AdvancedScanner);
            Assert.IsType<AdvancedScannerViewModel>(Assert.Single(modal.ActiveViews)).DeepScanCommand.Execute("btnDeepScan");

            Assert.True(scanService.GetActiveScanParameters().IsDeepScan);
            Assert.Empty(modal.ActiveViews);
            scanService.CancelScan();
            Assert.True(cancelled.Wait(s_timeout));

            events.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.AdvancedScanner);
            Assert.IsType<AdvancedScannerViewModel>(Assert.Single(modal.ActiveViews)).QuickScanCommand.Execute("btnQuickScan");

            Assert.Equal(_ScanType.QuickScan, scanService.GetActiveScanParameters().ScanType);
            Assert.False(scanService.GetActiveScanParameters().IsDeepScan);
            scanService.CancelScan();
            Assert.True(cancelled.Wait(s_timeout));
        });
    }

    /// <summary>
    /// Runs what is sent to it one at a time, as the UI thread would, with itself as the current
    /// context, so the view models that navigation makes there capture it as they do on the UI thread.
    /// </summary>
    internal sealed class UiContext : SynchronizationContext
    {
        public override void Send(SendOrPostCallback d, object state)
        {
            var previous = Current;
            lock (this)
            {
                SetSynchronizationContext(this);
                try
                {
                    d(state);
                }
                finally
                {
                    SetSynchronizationContext(previous);
                }
            }
        }
    }

    /// <summary>
    /// The services as App registers them, with the main window's modal regions and the scanner's
    /// pages; the views are WPF controls, so their view models stand in their place under the views' names.
    /// </summary>
    private void Run(Action<DryIocContainerExtension, IEventAggregator, IRegionManager> test)
    {
        var previousContext = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new UiContext());
        // App sets the display language at its start.
        TranslationService.LanguageCode = "en-US";
        try
        {
            var container = AppContainer.Create(_valreTec, _unsubscription);
            // Telemetry's user properties read Windows Security Center (WMI), which is not here.
            container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
            // The services that take their controllers when the connection is made.
            container.Resolve<IScanService>();
            container.Resolve<ICleanService>();
            _valreTec.Connect();
            var regions = container.Resolve<IRegionManager>();
            foreach (var name in new[] { RegionNames.MainWindowPrimaryModalRegion, RegionNames.MainWindowSecondaryModalRegion, RegionNames.ScannerContentRegion })
            {
                regions.Regions.Add(new SingleActiveRegion { Name = name });
            }

            container.Register(typeof(object), typeof(ScannerViewModel), "ScannerView");
            container.Register(typeof(object), typeof(ScanSelectViewModel), "ScanSelectView");
            container.Register(typeof(object), typeof(ScanProgressViewModel), "ScanProgressView");
            container.Register(typeof(object), typeof(ScanThreatsViewModel), "ScanThreatsView");
            container.Register(typeof(object), typeof(ScanSelectViewModel), "ScanResultsView");
            container.Register(typeof(object), typeof(AdvancedScannerViewModel), "AdvancedScannerView");
            ContainerLocator.SetContainerExtension(() => container);
            var events = container.Resolve<IEventAggregator>();
            _ = new MainWindowViewModel(events, regions, null);
            test(container, events, regions);
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previousContext);
        }
    }
}
