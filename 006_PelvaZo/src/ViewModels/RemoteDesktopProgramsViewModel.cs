/*
 * Lists remote desktop programs. On arrival it subscribes to the advisor's installed-applications
 * and item-state events, then asks the service to load the applications. The list is filled by the
 * loaded event rather than by the awaited call's return value. A row's Alert is true exactly when
 * the service reports that program's state as Unknown, both at load and on later state changes.
 * Both handlers run their changes on the context captured at construction. The monitoring switch
 * is a pass-through to the service.
 */
using System.Collections.ObjectModel;
using PelvaZo.Core;
using PelvaZo.Core.Models;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using RdpItemState = PelvaZo.Core.SecurityAdvisorEnums.RdpItemState;

namespace PelvaZo.ViewModels;

/// <summary>
/// The privacy page's remote desktop tab: the remote desktop programs the advisor finds installed, each alerting while
/// the user has not recognised it; toggling a row marks the program recognised or unknown again, and the switch turns
/// the advisor's remote desktop monitoring on or off.
/// </summary>
public class RemoteDesktopProgramsViewModel : BindableBase, IAsyncNavigationAware, IRegionMemberLifetime
{
    private readonly ISecurityAdvisorService _securityAdvisorService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;
    private DelegateCommand<RemoteDesktopProgramModel> _toggleAlertCommand;

    public RemoteDesktopProgramsViewModel(ISecurityAdvisorService securityAdvisorService, IAmplitudeService amplitudeService)
    {
        _securityAdvisorService = securityAdvisorService;
        _amplitudeService = amplitudeService;
    }

    public bool KeepAlive => false;

    public ObservableCollection<RemoteDesktopProgramModel> Programs { get; } = [];

    /// <summary>
    /// No backing field: reads and writes go straight to the service, and the change is raised by
    /// hand because SetProperty is not used.
    /// </summary>
    public bool RdpMonitoring
    {
        get => _securityAdvisorService.RdpMonitoring;
        set
        {
            _securityAdvisorService.RdpMonitoring = value;
            RaisePropertyChanged();
        }
    }

    public DelegateCommand<RemoteDesktopProgramModel> ToggleAlertCommand => _toggleAlertCommand ??= new DelegateCommand<RemoteDesktopProgramModel>(async program =>
    {
        // Alert true sends Recognized and Alert false sends Unknown; the row's own Alert is
        // updated only when the service raises its state-changed event.
        var state = program.Alert ? RdpItemState.Recognized : RdpItemState.Unknown;
        await _securityAdvisorService.SetRdpMonitoredItemStateAsync(program.Program, state);
        // The analytics event records the program's display name and the state that was requested,
        // whatever the service then reports.
        _amplitudeService.AddEvent(AmplitudeEventNames.UpdateRemoteDesktopPrograms, new AmplitudeEventProperties { App = program.Program, Status = state.ToString() });
    });

    public async Task OnNavigatedToAsync(NavigationContext navigationContext)
    {
        // Handlers are attached before the load is requested, so a loaded event raised during the
        // request is not missed.
        _securityAdvisorService.InstalledRemoteDesktopApplicationsLoaded += OnApplicationsLoaded;
        _securityAdvisorService.RdpMonitoredItemStateChanged += OnItemStateChanged;
        await _securityAdvisorService.GetInstalledRemoteDesktopApplicationsAsync();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public Task OnNavigatedFromAsync(NavigationContext navigationContext)
    {
        _securityAdvisorService.InstalledRemoteDesktopApplicationsLoaded -= OnApplicationsLoaded;
        _securityAdvisorService.RdpMonitoredItemStateChanged -= OnItemStateChanged;
        // Nothing needs awaiting on leaving, so a completed task is returned once the handlers are
        // detached.
        return Task.CompletedTask;
    }

    private void OnApplicationsLoaded(IReadOnlyCollection<InstalledApplication> applications) => _uiContext.Send(_ =>
    {
        // The list is replaced wholesale on each load, and each program's state is looked up by
        // its display name.
        Programs.Clear();
        Programs.AddRange(applications.Select(application => new RemoteDesktopProgramModel
        {
            Program = application.DisplayName,
            Publisher = application.Publisher,
            InstallLocation = application.InstallLocation,
            Alert = _securityAdvisorService.GetRdpMonitoredItemState(application.DisplayName) == RdpItemState.Unknown
        }));
    }, null);

    private void OnItemStateChanged(string appName, RdpItemState state) => _uiContext.Send(_ =>
    {
        // Rows are matched by display name, so every row with that name follows the change.
        foreach (var program in Programs.Where(program => program.Program == appName))
        {
            program.Alert = state == RdpItemState.Unknown;
        }
    }, null);
}
