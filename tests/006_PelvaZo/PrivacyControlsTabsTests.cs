/*
 * Tests the remote desktop and webcam tabs against a real database that DatabaseFolder resets for
 * each test, with services from AppContainer.Create. Tab resolves a view model while a new
 * SynchronizationContext is current, so the tab captures that context, and then restores the
 * previous one. The remote desktop test feeds the installed programs through a fake scanner and
 * reads the advisor's states. The webcam test calls WebcamMonitoringService directly and counts
 * the raw notifications added while WebcamAccessNotifier is alive.
 */
using PelvaZo.Core.Models;
using PelvaZo.Core.Repositories;
using PelvaZo.Data.Extensions;
using PelvaZo.Models.NotificationModels;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Dto.WebcamMonitoring;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Services.WebcamMonitoring;
using PelvaZo.Tests.Data;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.DryIoc;
using Prism.Ioc;
using Prism.Regions;
using Xunit;
using RdpItemState = PelvaZo.Core.SecurityAdvisorEnums.RdpItemState;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>The privacy page's remote desktop and webcam tabs, through their view models as the program makes them.</summary>
[Collection("Database")]
public sealed class PrivacyControlsTabsTests : ProtectionServiceTest
{
    private readonly DryIocContainerExtension _container;

    public PrivacyControlsTabsTests(DatabaseFolder folder)
    {
        // Clears the database folder, so earlier tests' rows don't show up in the lists.
        folder.Reset();
        _container = AppContainer.Create(_valreTec, _unsubscription);
        _container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        // The tables must exist before any repository or service touches them.
        _container.EnsureDatabaseCreated();
    }

    /// <summary>Made on a context of its own, as on the UI thread, to which the tab sends its changes.</summary>
    private T Tab<T>()
    {
        var previousContext = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        var tab = _container.Resolve<T>();
        // The test itself continues on its original context; only the tab keeps the new one.
        SynchronizationContext.SetSynchronizationContext(previousContext);
        return tab;
    }

    [Fact]
    public async Task The_remote_desktop_tab_lists_the_installed_programs_and_marks_one_recognised()
    {
        // Windows lists its installed programs in the registry, which this machine lacks: these are what the scanner reads.
        IReadOnlyCollection<InstalledApplication> installed =
        [
            new InstalledApplication { DisplayName = "AnyDesk", Publisher = "AnyDesk Software GmbH", InstallLocation = @"C:\Program Files\AnyDesk" },
            new InstalledApplication { DisplayName = "TeamViewer", Publisher = "TeamViewer", InstallLocation = @"C:\Program Files\TeamViewer" },
        ];
        // Registered before the advisor is resolved, so the advisor and the tab read these two
        // programs.
        _container.RegisterInstance(Fake.Of<IApplicationsScannerService>((_, _) => installed));
        var advisor = _container.Resolve<ISecurityAdvisorService>();
        var tab = Tab<RemoteDesktopProgramsViewModel>();
        _valreTec.Connect();

        // The tab loads its list on navigation. No region or URI is needed, so both arguments are
        // null.
        await tab.OnNavigatedToAsync(new NavigationContext(null, null));
        Assert.Equal(["AnyDesk", "TeamViewer"], tab.Programs.Select(program => program.Program));
        // Both programs come in order, and each starts with its alert on because neither is
        // recognised yet.
        Assert.All(tab.Programs, program => Assert.True(program.Alert));

        // Toggling TeamViewer marks it Recognized in the advisor and turns off its alert. AnyDesk
        // stays Unknown with its alert on.
        tab.ToggleAlertCommand.Execute(tab.Programs[1]);

        Assert.Equal(RdpItemState.Recognized, advisor.GetRdpMonitoredItemState("TeamViewer"));
        Assert.Equal(RdpItemState.Unknown, advisor.GetRdpMonitoredItemState("AnyDesk"));
        Assert.Equal([true, false], tab.Programs.Select(program => program.Alert));
    }

    [Fact]
    public void The_webcam_tab_lists_a_program_seen_using_the_webcam_trusts_it_so_its_next_use_raises_no_toast_and_removes_it()
    {
        var monitoring = (WebcamMonitoringService)_container.Resolve<IWebcamMonitoringService>();
        // The notifier is resolved only so that it exists. The subscription collects every raw
        // notification added afterwards.
        _container.Resolve<WebcamAccessNotifier>();
        var toasts = new List<IRawNotification>();
        _container.Resolve<INotificationsManager>().Subscribe<IRawNotification>(ItemChangeType.Added, toasts.Add, notification => notification);
        var tab = Tab<WebcamMonitoringViewModel>();
        _valreTec.Connect();
        tab.OnNavigatedTo(new NavigationContext(null, null));
        Assert.Empty(tab.Apps);
        // What Media Foundation reports when a program starts streaming from the camera.
        var camera = new MfReportProcessData { ProcessId = 42, IsStreaming = true, ProcessImageFilePath = "/opt/meet/meet", ProcessFriendlyName = "Meet" };

        // The first report adds "Meet" to the tab with its alert on and raises exactly one toast.
        monitoring.OnProcessStreaming(camera);
        var app = Assert.Single(tab.Apps);
        Assert.Equal("Meet", app.App);
        Assert.True(app.Alert);
        Assert.Single(toasts);

        // Trusting the app turns off its alert. A second report, one minute later, then adds an
        // access time but no second toast.
        tab.ToggleAlertCommand.Execute(app);
        Assert.False(Assert.Single(tab.Apps).Alert);
        monitoring.OnProcessStreaming(camera with { Timestamp = DateTime.UtcNow.AddMinutes(1) });
        Assert.Single(toasts);
        tab.SelectedApp = Assert.Single(tab.Apps);
        // Selecting the app lists both accesses, the first report and the one a minute later.
        Assert.Equal(2, tab.AccessTimes.Count);

        // Removing deletes the app from the tab and from the repository.
        tab.RemoveCommand.Execute(tab.SelectedApp);
        Assert.Empty(tab.Apps);
        Assert.Empty(_container.Resolve<IWebcamAccessAppsRepository>().GetAllWithLastAccess());

        // The tab's switch writes through to the monitoring service.
        tab.WebcamMonitoring = false;
        Assert.False(monitoring.WebcamMonitoring);
    }
}
