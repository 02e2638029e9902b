/*
 * Drives the scheduled scan wizard and the scheduler tab through their view models, then checks
 * what each flow stored in the container's IScannerController. The constructor builds the
 * container, connects _valreTec, adds the secondary modal region and registers the wizard's view
 * models under view names. It also makes a MainWindowViewModel, so publishing
 * DisplaySecondaryModalEvent fills that region. Tests move between wizard steps with commands and
 * read the active view from _modal after each step. Scheduler() registers a dialog service whose
 * answer comes from _answer, so a deletion can be refused or confirmed.
 */
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Events;
using Prism.Ioc;
using Prism.DryIoc;
using Prism.Regions;
using Prism.Services.Dialogs;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The scheduled scan wizard that the AddScheduledScan command opens, on the scanner as the program connects it.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class ScheduleScanTests : ProtectionServiceTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so registrations that one test adds don't reach
    /// another.
    /// </summary>
    private readonly DryIocContainerExtension _container;
    private readonly IScannerController _scanner;
    private readonly IRegion _modal;

    public ScheduleScanTests()
    {
        _container = AppContainer.Create(_valreTec, _unsubscription);
        // The scanner the tests read back from, to see what the wizard stored.
        _scanner = _container.Resolve<IScannerController>();
        // Made before the connection, as at the program's start, so it reads the licence once connected.
        _container.Resolve<ILicenseService>();
        _valreTec.Connect();
        var regions = _container.Resolve<IRegionManager>();
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowSecondaryModalRegion });
        // The views are WPF controls; their view models stand in their place under the views' names.
        _container.Register(typeof(object), typeof(ScheduleScanViewModel), "ScheduleScanView");
        _container.Register(typeof(object), typeof(ScheduleScanTimeDateViewModel), "ScheduleScanTimeDateView");
        // Prism's navigation resolves the registered view names through ContainerLocator, so the
        // locator is pointed at this container.
        ContainerLocator.SetContainerExtension(() => _container);
        // Kept only for its effect: publishing DisplaySecondaryModalEvent now navigates the modal
        // region.
        _ = new MainWindowViewModel(_container.Resolve<IEventAggregator>(), regions, null);
        _modal = regions.Regions[RegionNames.MainWindowSecondaryModalRegion];
    }

    [Fact]
    public void The_wizard_schedules_the_kind_of_scan_chosen_on_its_first_step()
    {
        _container.Resolve<IEventAggregator>().GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScan);
        var kind = Assert.IsType<ScheduleScanViewModel>(Assert.Single(_modal.ActiveViews));
        kind.ScanType = _ScanType.QuickScan;
        // For a quick scan, Next leads straight to the time and date step; this test doesn't
        // register the configure view.
        kind.NextCommand.Execute();
        var time = Assert.IsType<ScheduleScanTimeDateViewModel>(Assert.Single(_modal.ActiveViews));
        time.Repeat = _ScheduleFrequency.Weekly;
        time.ScheduleScanCommand.Execute();

        // Exactly one scheduled scan was added; scheduling also closed the wizard, which the empty
        // region confirms.
        var id = Assert.Single(_scanner.GetScheduledScanIDs());
        Assert.Equal(_ScanType.QuickScan, _scanner.GetScheduledScanParams(id).ScanType);
        Assert.Equal(_ScheduleFrequency.Weekly, _scanner.GetScheduledScan(id).Frequency);
        Assert.Empty(_modal.ActiveViews);
    }

    [Fact]
    public void A_subfolder_reached_by_expanding_the_folder_tree_is_checked_and_scheduled()
    {
        string folder = Directory.CreateDirectory(Path.Combine(_root.FullName, "photos", "2024")).FullName;
        // Registered here because Next on a custom scan leads to the configure step.
        _container.Register(typeof(object), typeof(ScheduleScanConfigureViewModel), "ScheduleScanConfigureView");
        _container.Resolve<IEventAggregator>().GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScan);
        var kind = Assert.IsType<ScheduleScanViewModel>(Assert.Single(_modal.ActiveViews));
        kind.ScanType = _ScanType.CustomScan;
        kind.NextCommand.Execute();
        var options = Assert.IsType<ScheduleScanConfigureViewModel>(Assert.Single(_modal.ActiveViews));

        // Down from the drive that holds it, each folder on the way shows it can be expanded before it is.
        var node = options.TreeModel.Where(drive => folder.StartsWith(drive.DirectoryPath)).MaxBy(drive => drive.DirectoryPath.Length);
        while (node.DirectoryPath != folder)
        {
            // A folder that is not yet expanded already lists children, which is how the tree
            // shows it can be expanded.
            Assert.NotEmpty(node.Children);
            node.IsExpanded = true;
            // Picks the one child that is the folder or one of its ancestors. The separator keeps
            // a sibling such as photos\20 from matching photos\2024. Single throws if no child
            // matches or if two do.
            node = node.Children.Single(child => folder == child.DirectoryPath || folder.StartsWith(child.DirectoryPath + Path.DirectorySeparatorChar));
        }

        // Only the leaf folder is checked; the stored paths below hold just that folder and not
        // its parents.
        node.IsChecked = true;
        options.NextCommand.Execute();
        // Schedules with the time step's default values.
        Assert.IsType<ScheduleScanTimeDateViewModel>(Assert.Single(_modal.ActiveViews)).ScheduleScanCommand.Execute();

        var id = Assert.Single(_scanner.GetScheduledScanIDs());
        Assert.Equal(folder, Assert.Single(_scanner.GetScheduledScanParams(id).GetCustomScanPaths()));
    }

    [Fact]
    public void Back_from_the_time_step_and_next_again_schedules_only_the_folders_checked_then()
    {
        string photos = Directory.CreateDirectory(Path.Combine(_root.FullName, "photos")).FullName;
        string music = Directory.CreateDirectory(Path.Combine(_root.FullName, "music")).FullName;
        _container.Register(typeof(object), typeof(ScheduleScanConfigureViewModel), "ScheduleScanConfigureView");
        _container.Resolve<IEventAggregator>().GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScan);
        var kind = Assert.IsType<ScheduleScanViewModel>(Assert.Single(_modal.ActiveViews));
        kind.ScanType = _ScanType.CustomScan;
        kind.NextCommand.Execute();
        // Looks up whichever configure view model is active at each call, so a lookup after Back
        // works on the instance the region shows then.
        Models.DirectoryModel Node(string folder)
        {
            var options = Assert.IsType<ScheduleScanConfigureViewModel>(Assert.Single(_modal.ActiveViews));
            var node = options.TreeModel.Where(drive => folder.StartsWith(drive.DirectoryPath)).MaxBy(drive => drive.DirectoryPath.Length);
            // The same walk as above, without checking that each folder lists children first.
            while (node.DirectoryPath != folder)
            {
                node.IsExpanded = true;
                node = node.Children.Single(child => folder == child.DirectoryPath || folder.StartsWith(child.DirectoryPath + Path.DirectorySeparatorChar));
            }

            return node;
        }

        Node(photos).IsChecked = true;
        Assert.IsType<ScheduleScanConfigureViewModel>(Assert.Single(_modal.ActiveViews)).NextCommand.Execute();
        // Back returns to the configure step with the earlier choice kept, as the next assertion
        // checks.
        Assert.IsType<ScheduleScanTimeDateViewModel>(Assert.Single(_modal.ActiveViews)).BackCommand.Execute();
        Assert.True(Node(photos).IsChecked);
        // After Back, unchecking photos and checking music replaces the first choice instead of
        // adding to it.
        Node(photos).IsChecked = false;
        Node(music).IsChecked = true;
        Assert.IsType<ScheduleScanConfigureViewModel>(Assert.Single(_modal.ActiveViews)).NextCommand.Execute();
        Assert.IsType<ScheduleScanTimeDateViewModel>(Assert.Single(_modal.ActiveViews)).ScheduleScanCommand.Execute();

        var id = Assert.Single(_scanner.GetScheduledScanIDs());
        Assert.Equal(music, Assert.Single(_scanner.GetScheduledScanParams(id).GetCustomScanPaths()));
    }

    /// <summary>
    /// The button result the fake dialog returns; No refuses a deletion until a test sets Yes.
    /// </summary>
    private ButtonResult _answer = ButtonResult.No;

    /// <summary>The scheduler tab, with the user's answer to its confirmation, made on a context of its own as on the UI thread.</summary>
    private ScanSchedulerViewModel Scheduler()
    {
        // Calls the callback passed as the third argument at once, with _answer read at that
        // moment, so each confirmation is answered synchronously.
        _container.RegisterInstance<IDialogService>(Fake.Of<IDialogService>((_, args) =>
        {
            ((Action<IDialogResult>)args[2])(new DialogResult(_answer));
            return null;
        }));
        _container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        // A plain context is current while the view model is made, so it captures one; the
        // previous context is restored right after.
        var previousContext = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        var scheduler = _container.Resolve<ScanSchedulerViewModel>();
        SynchronizationContext.SetSynchronizationContext(previousContext);
        // Navigating to the tab with an empty context fills its list of scheduled scans.
        scheduler.OnNavigatedTo(new NavigationContext(null, null));
        return scheduler;
    }

    [Fact]
    public void The_scheduler_lists_a_scan_scheduled_through_the_wizard_edits_its_time_and_deletes_it_once_confirmed()
    {
        var scheduler = Scheduler();
        Assert.True(scheduler.HasNoScheduledScans);
        Assert.True(scheduler.ShowUpgradeBanner);

        // AddCommand opens the same wizard. Next on the untouched first step goes straight to the
        // time step, and the scan it schedules is a ThreatScan.
        scheduler.AddCommand.Execute();
        Assert.IsType<ScheduleScanViewModel>(Assert.Single(_modal.ActiveViews)).NextCommand.Execute();
        var wizard = Assert.IsType<ScheduleScanTimeDateViewModel>(Assert.Single(_modal.ActiveViews));
        wizard.Name = "Nightly";
        wizard.ScheduleScanCommand.Execute();
        // The new scan appears in the tab's list without navigating to the tab again.
        var row = Assert.Single(scheduler.ScheduledScans);
        Assert.Equal("Nightly", row.Name);
        Assert.Equal(_ScanType.ThreatScan, row.ScanType);
        Assert.False(scheduler.HasNoScheduledScans);

        // Editing skips the first step and opens the time step in editing mode, filled from the
        // row.
        scheduler.EditCommand.Execute(row);
        var time = Assert.IsType<ScheduleScanTimeDateViewModel>(Assert.Single(_modal.ActiveViews));
        Assert.True(time.EditingMode);
        Assert.Equal("Nightly", time.Name);
        // One day and two hours past the row's start, so the new value can't equal the old one.
        var later = row.StartTime.AddDays(1).AddHours(2);
        time.StartDateTime = later;
        time.ScheduleScanCommand.Execute();
        // The same row object: the edit updates the listed row in place, as well as the start time
        // the scanner stores.
        Assert.Same(row, Assert.Single(scheduler.ScheduledScans));
        Assert.Equal(later, row.StartTime);
        Assert.Equal(later, _scanner.GetScheduledScan(row.Id).StartTime);

        // With _answer still No, the deletion is refused and the scan stays.
        scheduler.DeleteCommand.Execute(row);
        Assert.Single(_scanner.GetScheduledScanIDs());
        _answer = ButtonResult.Yes;
        // Confirmed this time, so the scan is removed from both the scanner and the list.
        scheduler.DeleteCommand.Execute(row);
        Assert.Empty(_scanner.GetScheduledScanIDs());
        Assert.Empty(scheduler.ScheduledScans);
        Assert.True(scheduler.HasNoScheduledScans);
    }

    [Fact]
    public void Editing_a_custom_scan_reopens_its_options_and_folders_and_updates_that_scan()
    {
        string folder = Directory.CreateDirectory(Path.Combine(_root.FullName, "photos")).FullName;
        // Added straight through the controller, with archive and rootkit scanning off, so the
        // edit can be checked for keeping those choices.
        var parameters = _scanner.CreateScanParameters(_ScanType.CustomScan);
        parameters.ScanArchives = false;
        parameters.ScanRootkit = false;
        parameters.AddCustomScanPath(folder);
        // Daily with a recurrence of 1, starting a day from now; the returned id is compared after
        // the edit.
        string id = _scanner.AddScheduledScan(new ScanSchedule { StartTime = DateTime.Now.AddDays(1), Frequency = _ScheduleFrequency.Daily, Recurrence = 1 }, parameters);
        _container.Register(typeof(object), typeof(ScheduleScanConfigureViewModel), "ScheduleScanConfigureView");
        // Made after the scan was added, so navigating to the tab lists it.
        var scheduler = Scheduler();

        // Editing a custom scan opens the configure step first.
        scheduler.EditCommand.Execute(Assert.Single(scheduler.ScheduledScans));
        var options = Assert.IsType<ScheduleScanConfigureViewModel>(Assert.Single(_modal.ActiveViews));
        // There is no back button, since editing has no first step to return to.
        Assert.False(options.ShowBackButton);
        // ScanArchives set to false shows in the options as ScanWithinArchives false.
        Assert.False(options.ScanWithinArchives);
        options.NextCommand.Execute();
        var time = Assert.IsType<ScheduleScanTimeDateViewModel>(Assert.Single(_modal.ActiveViews));
        time.Repeat = _ScheduleFrequency.Weekly;
        time.ScheduleScanCommand.Execute();

        // The edit updated the scan under the same id instead of adding another one.
        Assert.Equal(id, Assert.Single(_scanner.GetScheduledScanIDs()));
        Assert.Equal(_ScheduleFrequency.Weekly, Assert.Single(scheduler.ScheduledScans).Frequency);
        var stored = _scanner.GetScheduledScanParams(id);
        // Contains, because the stored paths are only required to include the folder.
        Assert.Contains(folder, stored.GetCustomScanPaths());
        Assert.False(stored.ScanArchives);
    }
}
