/*
 * Runs the allow list view model with its add screens and edit modals on the protection services
 * it takes. Each location is listed as one row whose ControllerTypes map each engine to the value
 * that engine uses to find its exclusion. When several engines exclude the same path, they share a
 * single row. Edit and add requests reach the secondary modal region through the shell's view
 * model and the container set up in Shell. Saving on a screen changes the engines' exclusions, the
 * list follows those changes, and the modal closes.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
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
/// The allow list's add screens and its edit modals, on the protection services as the program
/// connects them: what they add or change is listed by the allow list by its kind.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class AllowListTests : ProtectionServiceTest
{
    private readonly EventAggregator _events = new();
    private readonly IAmplitudeService _amplitude = Fake.Of<IAmplitudeService>((_, _) => null);
    private readonly RTPService _rtp;
    private readonly MWACService _mwac;
    private readonly AeService _ae;
    private readonly ARWService _arw;
    private readonly ScannerController _scanner;
    private readonly AllowListViewModel _allowList;

    public AllowListTests()
    {
        var os = new OSFacilities();
        _rtp = new RTPService(_valreTec, os, NullLoggerFactory.Instance, _unsubscription);
        _mwac = new MWACService(_valreTec, os, _unsubscription, NullLoggerFactory.Instance);
        _ae = new AeService(_valreTec, os, _unsubscription, NullLoggerFactory.Instance);
        _arw = new ARWService(_valreTec, os, NullLoggerFactory.Instance, _unsubscription);
        _scanner = new ScannerController(_valreTec, NullLoggerFactory.Instance, _unsubscription);
        // Connect is called only after every service has been built on _valreTec.
        _valreTec.Connect();

        // The list sends its changes to the context it was made on, as the UI thread's.
        var previousContext = SynchronizationContext.Current;
        // The original context is restored straight after, so only the list's construction sees
        // the new one.
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        _allowList = new AllowListViewModel(_events, null, _mwac, _rtp, _ae, _arw, _scanner, _amplitude);
        SynchronizationContext.SetSynchronizationContext(previousContext);
        _allowList.OnNavigatedTo(new NavigationContext(null, null, new NavigationParameters()));
    }

    /// <summary>
    /// Fails unless exactly one row has this location, which also checks that rows are merged per
    /// location.
    /// </summary>
    private AllowListItem Row(string location) => Assert.Single(_allowList.AllowList, row => row.Location == location);

    /// <summary>
    /// The shell's view model over the secondary modal region, the allow list's services and the add screens;
    /// the views are WPF controls, so their view models stand in their place under the views' names.
    /// </summary>
    private IRegion Shell()
    {
        // Only the secondary modal region exists. Prism's SingleActiveRegion keeps at most one
        // active view, so the tests can read that view with Single.
        var regions = new RegionManager();
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowSecondaryModalRegion });
        var container = new DryIocContainerExtension();
        container.RegisterInstance(typeof(IEventAggregator), _events);
        container.RegisterInstance(typeof(IRegionManager), regions);
        container.RegisterInstance(typeof(IMWACService), _mwac);
        container.RegisterInstance(typeof(IRTPService), _rtp);
        container.RegisterInstance(typeof(IARWService), _arw);
        container.RegisterInstance(typeof(IScannerController), _scanner);
        container.RegisterInstance(typeof(IFileDialogService), new FileDialogService());
        container.RegisterInstance(typeof(IAmplitudeService), _amplitude);
        // The add screens' view models are registered against object under the views' names.
        // Navigating the region to those names therefore produces the view models.
        container.Register(typeof(object), typeof(AllowList_AddWebsiteViewModel), "AllowList_AddWebsiteView");
        container.Register(typeof(object), typeof(AllowList_AddFileOrFolderViewModel), "AllowList_AddFileOrFolderView");
        // Points Prism's ContainerLocator at this container, so region navigation resolves the
        // registrations above.
        ContainerLocator.SetContainerExtension(() => container);
        // Only the constructor's wiring to the events and the region manager is needed; the
        // instance itself is discarded.
        _ = new MainWindowViewModel(_events, regions, null);
        return regions.Regions[RegionNames.MainWindowSecondaryModalRegion];
    }

    [Fact]
    public void A_folder_and_a_website_added_on_their_screens_are_listed_by_kind()
    {
        string folder = Directory.CreateDirectory(Path.Combine(_root.FullName, "games")).FullName;
        var addFile = new AllowList_AddFileOrFolderViewModel(_events, null, _rtp, _arw, _scanner, null);
        // Save stays disabled while no resource is chosen.
        Assert.False(addFile.SaveCommand.CanExecute("btnSave"));
        addFile.Resource = folder;
        addFile.SaveCommand.Execute("btnSave");

        var addWebsite = new AllowList_AddWebsiteViewModel(_events, null, _mwac, _amplitude);
        // Empty text, a domain with a path, and a name without a dot all keep Save disabled.
        foreach (var refused in new[] { "", "example.com/search", "example" })
        {
            addWebsite.Resource = refused;
            Assert.False(addWebsite.SaveCommand.CanExecute("btnSave"));
        }

        addWebsite.Resource = "example.com";
        addWebsite.SaveCommand.Execute("btnSave");

        var folderRow = Row(folder);
        Assert.Equal(CommonExclusionType.FileFolder, folderRow.Type);
        // The folder is added for RTP, ARW and the scanner, so its row carries three engines.
        // Order sorts the keys so the comparison does not depend on dictionary order.
        Assert.Equal(new[] { ProtectionControllerType.RTP, ProtectionControllerType.ARW, ProtectionControllerType.Scanner }, folderRow.ControllerTypes.Keys.Order());
        Assert.Equal(CommonExclusionType.Website, Row("example.com").Type);
        // Exactly two rows: one for the folder, however many engines list it, and one for the
        // site.
        Assert.Equal(2, _allowList.AllowList.Count);
    }

    [Fact]
    public void Editing_an_entry_opens_its_screen_and_changes_the_entry_in_the_list()
    {
        var modal = Shell();
        // Exclusions are added directly on the services, not through the screens. The list still
        // picks them up.
        _mwac.AddExclusion(Draberia.Protection.Interop._MwacExclusionType.MWAC_EXCLUSION_DOMAIN, "example.com");
        string file = Path.Combine(_root.FullName, "notes.txt");
        File.WriteAllText(file, "");
        _rtp.AddExclusion(Draberia.Protection.Interop._RtpExclusionType.RTP_EXCLUSION_FILE, file);
        // The same file is excluded by RTP and the scanner, which yields one row with two engines.
        _scanner.AddScanExclusion(Draberia.Protection.Interop._ScanExclusionType.SCAN_EXCLUSION_FILE, file);

        _allowList.EditItemCommand.Execute(Row("example.com"));
        var editWebsite = Assert.IsType<AllowList_AddWebsiteViewModel>(modal.ActiveViews.Single());
        Assert.Equal("example.com", editWebsite.Resource);
        // Changing a domain to an IP address lists the entry as TrustedWebsite and removes the old
        // domain row.
        editWebsite.Resource = "10.0.0.8";
        editWebsite.SaveCommand.Execute("btnSave");

        Assert.Equal(CommonExclusionType.TrustedWebsite, Row("10.0.0.8").Type);
        Assert.DoesNotContain(_allowList.AllowList, row => row.Location == "example.com");

        _allowList.EditItemCommand.Execute(Row(file));
        var editFile = Assert.IsType<AllowList_AddFileOrFolderViewModel>(modal.ActiveViews.Single());
        editFile.Resource = file + ".bak";
        editFile.SaveCommand.Execute("btnSave");

        var edited = Row(file + ".bak");
        // The edited row keeps the same two engines rather than gaining others, and its old
        // location is gone.
        Assert.Equal(new[] { ProtectionControllerType.RTP, ProtectionControllerType.Scanner }, edited.ControllerTypes.Keys.Order());
        Assert.DoesNotContain(_allowList.AllowList, row => row.Location == file);
        // Reads the RTP exclusion back by the value the row holds, confirming it is still a file
        // exclusion.
        _rtp.GetExclusion(edited.ControllerTypes[ProtectionControllerType.RTP], out var rtpType, out _);
        Assert.Equal(Draberia.Protection.Interop._RtpExclusionType.RTP_EXCLUSION_FILE, rtpType);
        // Saving closed the modal, so the region has no active view.
        Assert.Empty(modal.ActiveViews);
    }

    [Fact]
    public void A_website_blocked_in_the_history_or_a_report_is_offered_on_the_add_screen_and_allowed()
    {
        var modal = Shell();

        // What the detection history sends for a blocked domain, then the RTP report for a blocked IP address.
        _events.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.AddWebsite, new NavigationParameters
        {
            { "exclusion", new AllowWebsiteItem { Type = CommonExclusionType.WEBSITE, Domain = "blocked.example", IP = "203.0.113.7", CreationSource = "tabHistory" } }
        });
        var add = Assert.IsType<AllowList_AddWebsiteViewModel>(Assert.Single(modal.ActiveViews));
        // The add screen fills Resource from the item's Domain, not from its IP.
        Assert.Equal("blocked.example", add.Resource);
        add.SaveCommand.Execute("btnSave");
        // An IP item with an empty domain goes through EditExclusion and is saved as its own
        // entry.
        _events.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.EditExclusion, new NavigationParameters
        {
            { "exclusion", new AllowWebsiteItem { Type = CommonExclusionType.IP, Domain = "", IP = "203.0.113.7" } }
        });
        Assert.IsType<AllowList_AddWebsiteViewModel>(Assert.Single(modal.ActiveViews)).SaveCommand.Execute("btnSave");

        Assert.Equal(CommonExclusionType.Website, Row("blocked.example").Type);
        // The domain is listed as Website and the IP address as TrustedWebsite. Each save closed
        // its modal.
        Assert.Equal(CommonExclusionType.TrustedWebsite, Row("203.0.113.7").Type);
        Assert.Empty(modal.ActiveViews);
    }

    [Fact]
    public void An_engine_changing_a_path_that_another_engine_listed_first_moves_that_row()
    {
        string game = Path.Combine(_root.FullName, "game.exe");
        _rtp.AddExclusion(Draberia.Protection.Interop._RtpExclusionType.RTP_EXCLUSION_FILE, game);
        _mwac.AddExclusion(Draberia.Protection.Interop._MwacExclusionType.MWAC_EXCLUSION_PROCESS, game);
        var row = Row(game);

        // MWAC moves a path that RTP excluded first.
        _mwac.UpdateExclusion(row.ControllerTypes[ProtectionControllerType.MWAC], Draberia.Protection.Interop._MwacExclusionType.MWAC_EXCLUSION_PROCESS, game + ".old");

        // Assert.Same shows that the existing row object moved to the new location rather than
        // being replaced.
        Assert.Same(row, Row(game + ".old"));
    }

    [Fact]
    public void A_restore_is_confirmed_only_after_its_file_is_chosen_and_acknowledged_whatever_the_backup_tab_holds()
    {
        var dialog = new AllowListBackupRestoreViewModel(_events, _amplitude, null, null);
        dialog.OnNavigatedTo(new NavigationContext(null, null, new NavigationParameters { { "tab", AllowListBackupRestoreTab.Restore } }));

        // What choosing a restore file, then a backup folder on the other tab, sets.
        dialog.ImportPath = Path.Combine(_root.FullName, "Allowlist.json");
        dialog.RestoreState = AllowListRestoreState.SourceSelected;
        // Switching tabs does not clear what was chosen on the restore tab.
        dialog.SelectedTabIndex = (int)AllowListBackupRestoreTab.Backup;
        dialog.PathToBackup = Path.Combine(_root.FullName, "Allowlist.json");
        dialog.BackupState = AllowListBackupState.DestinationSelected;
        // On the backup tab, a chosen destination is enough to enable Confirm.
        Assert.True(dialog.ConfirmEnabled);

        dialog.SelectedTabIndex = (int)AllowListBackupRestoreTab.Restore;
        // Back on the restore tab, a chosen file is not enough. Confirm waits for
        // AcknowledgeRestore, whatever the backup tab holds.
        Assert.False(dialog.ConfirmEnabled);
        dialog.AcknowledgeRestore = true;
        Assert.True(dialog.ConfirmEnabled);
    }
}
