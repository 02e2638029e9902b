/*
 * Exercises the detection history and quarantine view models on a container from
 * AppContainer.Create. The amplitude service answers null, and the dialog service records each
 * dialog's body and answers with its primary button result. The clean, scan and history services
 * are resolved before _valreTec connects. QuarantineAsync writes the EICAR test file, scans its
 * folder through HistoryServiceTests.ScanAsync and queues a clean of the results, then waits for a
 * completed clean state. UntilAsync polls for changes that arrive asynchronously, and OnUiThread
 * creates view models while ScannerPagesTests.UiContext is current.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using PelvaZo.ViewModels.DetectionHistory;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The detection history panel and its quarantine tab, on the protection services as the program
/// connects them; the user answers every dialog with its first button.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class DetectionHistoryTests : ProtectionServiceTest
{
    /// <summary>
    /// The bound for every wait in this class: the clean in QuarantineAsync and the polls in
    /// UntilAsync.
    /// </summary>
    private static readonly TimeSpan s_timeout = TimeSpan.FromSeconds(20);
    /// <summary>
    /// The content written to each sample file; the scan reports it as Malware.EICAR.TestFile.
    /// </summary>
    private const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
    private readonly DryIocContainerExtension _container;
    /// <summary>
    /// The body of every dialog shown, in order; tests compare the whole list.
    /// </summary>
    private readonly List<string> _dialogs = [];

    public DetectionHistoryTests()
    {
        TranslationService.LanguageCode = "en-US";
        _container = AppContainer.Create(_valreTec, _unsubscription);
        _container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        _container.RegisterInstance(Fake.Of<IDialogService>((method, args) =>
        {
            // args[1] holds the dialog parameters and args[2] the callback; the callback gets a
            // DialogResult built from buttonResultPrimary, so every dialog is answered by its
            // primary button.
            _dialogs.Add(((IDialogParameters)args[1]).GetValue<string>("body"));
            ((Action<IDialogResult>)args[2])?.Invoke(new DialogResult(((IDialogParameters)args[1]).GetValue<ButtonResult>("buttonResultPrimary")));
            return null;
        }));
        // The services the program starts before it connects.
        _ = (_container.Resolve<ICleanService>(), _container.Resolve<IScanService>(), _container.Resolve<IHistoryService>());
        _valreTec.Connect();
    }

    /// <summary>The view models send their changes to the context they were made on, one at a time as the UI thread's.</summary>
    internal static T OnUiThread<T>(Func<T> make)
    {
        // The previous context is restored in finally, so only the construction runs under
        // UiContext, even if make throws.
        var previous = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new ScannerPagesTests.UiContext());
        try
        {
            return make();
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }
    }

    /// <summary>Scans a folder holding the EICAR test file and quarantines what the scan found.</summary>
    private async Task<string> QuarantineAsync(string name, Action<string> beforeClean = null)
    {
        // Each call uses its own folder under _root, named by the caller, so two quarantines in
        // one test do not collide.
        string infected = Path.Combine(Directory.CreateDirectory(Path.Combine(_root.FullName, name)).FullName, "sample.com");
        File.WriteAllText(infected, Eicar);
        var clean = _container.Resolve<ICleanService>();
        var cleaned = new TaskCompletionSource();
        Action<CleanStateChangeDetails> done = details =>
        {
            // Either completed state ends the wait, including a completion that needs a restart.
            if (details.CleanState is _CleanState.CS_COMPLETED_NO_RESTART or _CleanState.CS_COMPLETED_RESTART_REQUIRED)
            {
                cleaned.TrySetResult();
            }
        };
        // Subscribed before the clean is queued, so its completion cannot be missed.
        clean.CleanStateChanged += done;
        string results = await HistoryServiceTests.ScanAsync(_container.Resolve<IScanService>(), Path.GetDirectoryName(infected));
        // Runs between the scan and the clean; passing File.Delete removes the detected file, so
        // the clean finds it gone.
        beforeClean?.Invoke(infected);
        // The results string from the scan becomes what is cleaned.
        clean.QueueClean(_ClientType.ClientType_UI, "test", results, [], false);
        await cleaned.Task.WaitAsync(s_timeout);
        // Removed so that each call's handler sees only its own clean.
        clean.CleanStateChanged -= done;
        Assert.False(File.Exists(infected));
        return infected;
    }

    private static async Task UntilAsync(Func<bool> condition)
    {
        // Polls every 50 ms until the condition holds or 20 s of delays have added up; the final
        // Assert turns a timeout into a failure.
        for (var waited = TimeSpan.Zero; !condition() && waited < s_timeout; waited += TimeSpan.FromMilliseconds(50))
        {
            await Task.Delay(50);
        }

        Assert.True(condition());
    }

    [Fact]
    public async Task The_quarantine_tab_lists_what_a_scan_quarantined_restores_it_and_deletes_it()
    {
        string restored = await QuarantineAsync("first");
        var quarantine = OnUiThread(_container.Resolve<QuarantinedItemsViewModel>);
        // An empty navigation context is enough for the tab to load its items.
        quarantine.OnNavigatedTo(new NavigationContext(null, null));

        var item = Assert.Single(quarantine.QuarantinedItems);
        Assert.Equal(restored, item.Location);
        Assert.Equal("Malware.EICAR.TestFile", item.Name);
        item.IsSelected = true;
        quarantine.RestoreCommand.Execute();
        // Restore finishes asynchronously, so the list is polled until it is empty.
        await UntilAsync(() => quarantine.QuarantinedItems.Count == 0);
        Assert.True(File.Exists(restored));

        // The tab follows an item quarantined while it is shown.
        string deleted = await QuarantineAsync("second");
        await UntilAsync(() => quarantine.QuarantinedItems.Count == 1);
        quarantine.QuarantinedItems.Single().IsSelected = true;
        quarantine.DeleteCommand.Execute();

        // Checked at once, without polling: the delete is expected to have emptied the list by the
        // time Execute returns.
        Assert.Empty(quarantine.QuarantinedItems);
        Assert.Empty(_container.Resolve<ICleanService>().GetQuarantineItems());
        Assert.False(File.Exists(deleted));
        // Exactly one confirmation for the restore and one for the delete, in that order.
        Assert.Equal(["Are you sure you want to restore these item(s)?", "Are you sure you want to delete this item?"], _dialogs);
    }

    [Fact]
    public async Task Nothing_is_restored_while_a_reboot_is_pending()
    {
        await QuarantineAsync("first");
        // A detected file that is gone when the clean moves it is left to be deleted on reboot.
        await QuarantineAsync("second", File.Delete);
        // The second quarantine left a delete-on-reboot pending, which IsDORRequired reports.
        Assert.True(_container.Resolve<ICleanService>().IsDORRequired());

        var quarantine = OnUiThread(_container.Resolve<QuarantinedItemsViewModel>);
        quarantine.OnNavigatedTo(new NavigationContext(null, null));
        Assert.Single(quarantine.QuarantinedItems).IsSelected = true;
        quarantine.RestoreCommand.Execute();

        // Only the pending-reboot message appears, and no restore confirmation is asked.
        Assert.Equal(["The Restore operation cannot be performed until the pending reboot has been completed."], _dialogs);
        // The selected item stays listed after the refused restore.
        Assert.Single(quarantine.QuarantinedItems);
    }

    [Fact]
    public async Task The_history_lists_the_newest_report_first_with_each_reports_rows_together()
    {
        // Created before any scan and navigated to after the second one, so the third report
        // reaches a history that is already shown.
        var history = OnUiThread(_container.Resolve<DetectionHistoryViewModel>);
        foreach (var scan in new[] { "older", "newer", "newest" })
        {
            string folder = Directory.CreateDirectory(Path.Combine(_root.FullName, scan)).FullName;
            File.WriteAllText(Path.Combine(folder, "a.com"), Eicar);
            File.WriteAllText(Path.Combine(folder, "b.com"), Eicar);
            await HistoryServiceTests.ScanAsync(_container.Resolve<IScanService>(), folder);
            // The last report arrives while the history is shown.
            if (scan == "newer")
            {
                await history.OnNavigatedToAsync(new NavigationContext(null, null));
            }
        }

        // Three scans of two files each give six rows.
        await UntilAsync(() => history.HistoryItems.Count == 6);
        // Each row's folder name tells its scan: newest first, with both rows of a report next to
        // each other.
        Assert.Equal(["newest", "newest", "newer", "newer", "older", "older"], history.HistoryItems.Select(row => Path.GetFileName(Path.GetDirectoryName(row.Location))));
    }

    [Fact]
    public void The_detection_history_opens_its_panel_on_the_tab_asked_for_and_its_overview_opens_the_details_of_a_type()
    {
        var regions = _container.Resolve<IRegionManager>();
        // The panel, its secondary modal and its content each navigate into one of these regions,
        // so all three must exist first.
        foreach (var name in new[] { RegionNames.MainWindowPrimaryModalRegion, RegionNames.MainWindowSecondaryModalRegion, "DetectionHistoryContentRegion" })
        {
            regions.Regions.Add(new SingleActiveRegion { Name = name });
        }

        // The views are WPF controls; their view models stand in their place under the views' names.
        _container.Register(typeof(object), typeof(DetectionHistoryPanelViewModel), "DetectionHistoryPanelView");
        _container.Register(typeof(object), typeof(QuarantinedItemsViewModel), "QuarantinedItemsView");
        _container.Register(typeof(object), typeof(DetectionHistoryViewModel), "DetectionHistoryView");
        _container.Register(typeof(object), typeof(DetectionOverviewViewModel), "DetectionOverviewView");
        _container.Register(typeof(object), typeof(DetectionOverviewDetailsViewModel), "DetectionOverviewDetailsView");
        ContainerLocator.SetContainerExtension(() => _container);
        // Resolved so that it handles the modal events published below.
        _ = _container.Resolve<MainWindowViewModel>();
        // Created under UiContext before any tab is opened; the instance itself is not kept.
        _ = OnUiThread(_container.Resolve<INavigationService>);
        var content = regions.Regions["DetectionHistoryContentRegion"];

        var events = _container.Resolve<IEventAggregator>();
        // Publishes the primary modal event with the tab as a parameter and returns the single
        // panel shown in the primary modal region.
        DetectionHistoryPanelViewModel Open(DetectionHistoryTab tab) => OnUiThread(() =>
        {
            events.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.DetectionHistory, new NavigationParameters { { "tab", tab } });
            return Assert.IsType<DetectionHistoryPanelViewModel>(Assert.Single(regions.Regions[RegionNames.MainWindowPrimaryModalRegion].ActiveViews));
        });
        var panel = Open(DetectionHistoryTab.QuarantinedItems);
        Assert.IsType<QuarantinedItemsViewModel>(Assert.Single(content.ActiveViews));

        // Tab indexes follow the DetectionHistoryTab values, so casting the enum selects the
        // matching tab.
        OnUiThread(() => panel.SelectedTabIndex = (int)DetectionHistoryTab.History);
        Assert.IsType<DetectionHistoryViewModel>(Assert.Single(content.ActiveViews));

        OnUiThread(() => panel.SelectedTabIndex = (int)DetectionHistoryTab.DetectionOverview);
        var overview = Assert.IsType<DetectionOverviewViewModel>(Assert.Single(content.ActiveViews));
        // The ransomware entry is the command parameter; its details open in the secondary modal
        // region, not in the content region.
        overview.ShowDetailsCommand.Execute(overview.Items.Single(item => item.DetectionsType == DetectionOverviewType.Ransomware));
        var details = Assert.IsType<DetectionOverviewDetailsViewModel>(Assert.Single(regions.Regions[RegionNames.MainWindowSecondaryModalRegion].ActiveViews));
        Assert.Equal("Ransomware blocked", details.Title);
        Assert.NotNull(details.Items);

        // Closed and opened again on the tab it was on: the new panel's region (under WPF a new one,
        // in its new view) shows that tab.
        panel.CloseCommand.Execute(null);
        // Replaced by a new region under the same name, the one the reopened panel's view would
        // bring with it.
        regions.Regions.Remove(content.Name);
        regions.Regions.Add(content = new SingleActiveRegion { Name = content.Name });
        Open(DetectionHistoryTab.DetectionOverview);
        // The reopened panel shows the asked-for overview tab in the new region.
        Assert.IsType<DetectionOverviewViewModel>(Assert.Single(content.ActiveViews));
    }
}
