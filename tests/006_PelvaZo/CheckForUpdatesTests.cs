/*
 * Drives the About page's update check from start to finish on a container built by
 * AppContainer.Create. The secondary modal region is added by hand, and the CheckForUpdates view
 * name is mapped to its view model so that region navigation can create it. The update, scan and
 * VPN services are resolved before _valreTec connects. MainWindowViewModel is built last, over the
 * same event aggregator and regions. CheckFromAbout runs the About command and returns the one
 * active modal. The first test records the title at each update phase. The second holds a custom
 * scan paused so that the check has to wait for it.
 */
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.DryIoc;
using Prism.Ioc;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// About's Check for updates opens the CheckForUpdates modal, which checks through the update
/// service on the protection service's stand-in and shows the stages it reports.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class CheckForUpdatesTests : ProtectionServiceTest
{
    /// <summary>
    /// xUnit builds this class anew for each test, so every test gets its own container and region.
    /// </summary>
    private readonly DryIocContainerExtension _container;
    private readonly IRegion _modal;

    public CheckForUpdatesTests()
    {
        _container = AppContainer.Create(_valreTec, _unsubscription);
        // Created before the connection below, so these services already exist when _valreTec
        // connects.
        _container.Resolve<IUpdateService>();
        _container.Resolve<IScanService>();
        _container.Resolve<IVPNService>();
        _valreTec.Connect();
        var regions = _container.Resolve<IRegionManager>();
        // A SingleActiveRegion keeps one active view at a time, so the Assert.Single in
        // CheckFromAbout sees only the newest modal.
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowSecondaryModalRegion });
        // The view is a WPF control; its view model stands in its place under the view's name.
        _container.Register(typeof(object), typeof(CheckForUpdatesViewModel), "CheckForUpdatesView");
        // Region navigation resolves the view name registered above through ContainerLocator, so
        // the locator has to return this container.
        ContainerLocator.SetContainerExtension(() => _container);
        // Only constructed, never kept: the test relies on it to carry modal requests from the
        // event aggregator into the region.
        _ = new MainWindowViewModel(_container.Resolve<Prism.Events.IEventAggregator>(), regions, null);
        _modal = regions.Regions[RegionNames.MainWindowSecondaryModalRegion];
    }

    private CheckForUpdatesViewModel CheckFromAbout()
    {
        // The button name is the command parameter.
        _container.Resolve<AboutViewModel>().CheckForUpdatesCommand.Execute("btnCheckForUpdates");
        // Fails the test unless exactly one view is active in the modal region and that view is a
        // CheckForUpdatesViewModel.
        return Assert.IsType<CheckForUpdatesViewModel>(Assert.Single(_modal.ActiveViews));
    }

    [Fact]
    public void About_checks_for_updates_and_ends_up_to_date()
    {
        var update = _container.Resolve<IUpdateService>();
        var shown = new List<string>();
        // Reads the active modal on every phase change, so it records the title each phase leads
        // to; it assumes the modal is already shown when the first phase is reported.
        update.UpdatePhaseChanged += _ => shown.Add(((CheckForUpdatesViewModel)_modal.ActiveViews.Single()).Title);

        var modal = CheckFromAbout();

        // shown.First() is the title at the first reported phase, while the final title is read
        // after the command returns, by which time the check is expected to be over.
        Assert.Equal(TranslationService.GetValue("CheckingForUpdatesDots"), shown.First());
        Assert.Equal(TranslationService.GetValue("DraberiaIsUpToDate"), modal.Title);
        // After an up-to-date result, none of the checking, update-now or support-site states may
        // remain on.
        Assert.False(modal.IsChecking || modal.ShowUpdateNow || modal.ShowSupportSite);
        Assert.True(update.HasCheckedForDbUpdate());
    }

    [Fact]
    public void A_check_asked_while_a_scan_runs_waits_for_the_scan()
    {
        var scan = _container.Resolve<IScanService>();
        // Two hundred files give the custom scan enough work to still be running when the pause
        // arrives.
        string folder = Directory.CreateDirectory(Path.Combine(_root.FullName, "items")).FullName;
        for (int i = 0; i < 200; i++)
        {
            File.WriteAllText(Path.Combine(folder, $"file{i}.txt"), "text");
        }

        var parameters = scan.GetScanParameters(_ScanType.ScanType_Custom);
        parameters.AddCustomScanPath(folder);
        // Paused as the scan reports itself started, before its first file, so a quick scan can't end first.
        using var paused = new ManualResetEventSlim();
        Action<ScanState> pauseOnStart = state =>
        {
            // Pauses on Scanning and signals on Paused; any other state is ignored.
            if (state == ScanState.Scanning) scan.PauseScan();
            else if (state == ScanState.Paused) paused.Set();
        };
        scan.ScanStateChanged += pauseOnStart;
        scan.StartScan(parameters);
        // Waits ten seconds at most; a false result fails the test instead of hanging it.
        Assert.True(paused.Wait(TimeSpan.FromSeconds(10)));
        // Removed so that a later return to Scanning does not pause the scan again.
        scan.ScanStateChanged -= pauseOnStart;
        Assert.Equal(ScanState.Paused, scan.GetScanState());

        var modal = CheckFromAbout();

        Assert.Equal(TranslationService.GetValue("ScanPaused"), modal.Title);
        Assert.Equal(TranslationService.GetValue("WaitForScanFinish"), modal.Description);
        // The update check never ran, because the paused scan held it back.
        Assert.False(_container.Resolve<IUpdateService>().HasCheckedForDbUpdate());
        // Cancelled so the paused scan does not carry over into the next test that shares the
        // protection service.
        scan.CancelScan();
    }
}
