/*
 * Checks protection settings view models against the services behind them, each test building its
 * own container with AppContainer.Create and connecting _valreTec itself. A service or controller
 * that must follow the connection is resolved before Connect. Pages shown in a region need their
 * view model registered under the view's name and ContainerLocator pointed at the container. A
 * value set on a page is read back from IMWACService, or one changed on IRTPService is read from
 * the page, and a page that has been left must stop following the service.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Ioc;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>The protection settings page's switches, on the services as App registers them.</summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class ProtectionSettingsTests : ProtectionServiceTest
{
    [Fact]
    public void Brute_force_protection_switched_off_on_the_page_stops_on_the_service()
    {
        var container = AppContainer.Create(_valreTec, _unsubscription);
        var mwac = container.Resolve<IMWACService>();
        _valreTec.Connect();
        // Enabled first, so the page's false below is a real change of state.
        mwac.SetBFPEnabled(true);
        Assert.True(mwac.BFPSettings.IsBFPEnabled);

        // Only the property is set, with no command, and that alone must reach the service.
        container.Resolve<ProtectionSettingsViewModel>().BruteForceProtection = false;

        Assert.False(mwac.BFPSettings.IsBFPEnabled);
    }

    [Fact]
    public void The_scan_and_detections_page_counts_the_allow_list_while_shown_and_stops_once_left_for_another_page()
    {
        // The expected text is built from the en-US ItemAdded template, so the language is set
        // before any page is made.
        TranslationService.LanguageCode = "en-US";
        var container = AppContainer.Create(_valreTec, _unsubscription);
        var rtp = container.Resolve<IRTPService>();
        // Made before the connection, as at the program's start, so it follows the service once connected.
        container.Resolve<IScannerController>();
        _valreTec.Connect();
        var regions = container.Resolve<IRegionManager>();
        regions.Regions.Add(new SingleActiveRegion { Name = "SettingsRegion" });
        container.Register(typeof(object), typeof(ScanAndDetectionsSettingsViewModel), "ScanAndDetectionsSettingsView");
        container.Register(typeof(object), typeof(ProtectionSettingsViewModel), "ProtectionSettingsView");
        ContainerLocator.SetContainerExtension(() => container);
        var settings = container.Resolve<SettingsViewModel>();
        // The page sends its count to the context it was made on, as the UI thread's.
        var previousContext = SynchronizationContext.Current;
        // A plain SynchronizationContext stands in for the UI one only while the command creates
        // the page; the previous one is put back right after.
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        settings.ScanAndDetectionsPageCommand.Execute();
        SynchronizationContext.SetSynchronizationContext(previousContext);
        var page = Assert.IsType<ScanAndDetectionsSettingsViewModel>(Assert.Single(regions.Regions["SettingsRegion"].ActiveViews));

        // One file exclusion while the page is shown; the page must report a count of 1 through
        // the ItemAdded template.
        rtp.AddExclusion(Draberia.Protection.Interop._RtpExclusionType.RTP_EXCLUSION_FILE, Path.Combine(_root.FullName, "game.exe"));
        string oneItem = page.AllowListStatus;
        Assert.Equal(string.Format(TranslationService.GetValue("ItemAdded"), 1), oneItem);
        // The settings region moves to another page, so the second exclusion after this must leave
        // the text read earlier unchanged.
        settings.ProtectionPageCommand.Execute();
        rtp.AddExclusion(Draberia.Protection.Interop._RtpExclusionType.RTP_EXCLUSION_FILE, Path.Combine(_root.FullName, "tool.exe"));

        Assert.Equal(oneItem, page.AllowListStatus);
    }

    [Fact]
    public void The_brute_force_settings_page_shows_the_stored_values_and_reopens_on_those_it_saved()
    {
        // App sets the display language at its start; the lists' texts are its templates.
        TranslationService.LanguageCode = "en-US";
        var container = AppContainer.Create(_valreTec, _unsubscription);
        var mwac = container.Resolve<IMWACService>();
        _valreTec.Connect();
        var regions = container.Resolve<IRegionManager>();
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowSecondaryModalRegion });
        container.Register(typeof(object), typeof(BFPAdvancedSettingsViewModel), "BFPAdvancedSettingsView");
        ContainerLocator.SetContainerExtension(() => container);
        // Made with a null last argument, after the secondary modal region exists and before the
        // command that Open runs.
        _ = new MainWindowViewModel(container.Resolve<Prism.Events.IEventAggregator>(), regions, null);
        var settings = container.Resolve<ProtectionSettingsViewModel>();
        // Each call runs the command again and returns the view model then active, so the reopened
        // page is read fresh rather than reused.
        BFPAdvancedSettingsViewModel Open()
        {
            settings.BFPAdvancedSettingsCommand.Execute();
            return Assert.IsType<BFPAdvancedSettingsViewModel>(Assert.Single(regions.Regions[RegionNames.MainWindowSecondaryModalRegion].ActiveViews));
        }

        // The stand-in's rule until one is set: 5 attempts in 5 minutes block for 5 minutes, on port 3389.
        var page = Open();
        Assert.Equal((5, 5, 5, "3389"), (page.NumberOfAttemptsIndex, page.AttemptsDurationIndex, page.BlockDurationIndex, page.Port));
        Assert.Equal(string.Format(TranslationService.GetValue("AttemptsTemplate"), 5), page.Attempts1to25[page.NumberOfAttemptsIndex]);
        page.NumberOfAttemptsIndex = 3;
        page.AttemptsDurationIndex = 10;
        page.BlockDurationIndex = 15;
        page.Port = "3390";
        // The indexer gives a property's validation error; null means port 3390 passes before
        // saving.
        Assert.Null(page[nameof(page.Port)]);
        page.SaveCommand.Execute("buttonSave");

        // Indexes are stored as counts and seconds: attempts index 3 gives 3, duration index 10
        // gives 600 (10 × 60) and block index 15 gives 900.
        Assert.Equal((3, 600, 900), (mwac.BFPSettings.TriggerSettings.NumberOfAttempts, mwac.BFPSettings.TriggerSettings.AttemptDurationSecs, mwac.BFPSettings.TriggerSettings.BlockDurationSecs));
        page = Open();
        // The reopened page turns the stored seconds back into indexes, 600 into 10 and 900 into
        // 15.
        Assert.Equal((3, 10, 15, "3390"), (page.NumberOfAttemptsIndex, page.AttemptsDurationIndex, page.BlockDurationIndex, page.Port));
        // Nothing has changed since opening, so saving stays off.
        Assert.False(page.IsSaveEnabled);
    }
}
