/*
 * Lists the programs held by the webcam access repository, each with its last access, and reloads
 * the whole list after any change: a toggled alert, a removal, or a detection reported by the
 * monitoring service. Selecting a program reads its access times from the repository. The
 * monitoring switch writes the application setting through _cymeTro and reads its state back from
 * the monitoring service.
 */
using System.Collections.ObjectModel;
using PelvaZo.Core.Models;
using PelvaZo.Core.Repositories;
using PelvaZo.Extensions;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.WebcamMonitoring;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The privacy page's webcam tab: the monitoring switch (the application setting the monitoring service follows) and
/// the programs seen using the webcam, newest access first, refreshed when the service reports one; a program can be
/// trusted (no toast at its next access) or alerted on again, and removed. The selected program shows its access times.
/// </summary>
public class WebcamMonitoringViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IWebcamAccessAppsRepository _webcamAccessAppsRepository;
    private readonly IWebcamMonitoringService _webcamMonitoringService;
    private readonly ICymeTro _cymeTro;
    /// <summary>
    /// Captured on the thread that builds the view model, so detections arriving on other threads
    /// can be passed back to it.
    /// </summary>
    private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;
    private WebcamAccessApp _selectedApp;
    private IReadOnlyList<DateTime> _accessTimes = [];
    private DelegateCommand<WebcamAccessApp> _toggleAlertCommand;
    private DelegateCommand<WebcamAccessApp> _removeCommand;

    public WebcamMonitoringViewModel(IWebcamAccessAppsRepository webcamAccessAppsRepository, IWebcamMonitoringService webcamMonitoringService, ICymeTro cymeTro)
    {
        _webcamAccessAppsRepository = webcamAccessAppsRepository;
        _webcamMonitoringService = webcamMonitoringService;
        _cymeTro = cymeTro;
    }

    public bool KeepAlive => false;

    public ObservableCollection<WebcamAccessApp> Apps { get; } = [];

    public bool WebcamMonitoring
    {
        get => _webcamMonitoringService.WebcamMonitoring;
        set
        {
            // The getter reads the service, not the setting, so the raised change reports whatever
            // the service holds afterwards.
            _cymeTro.AddOrUpdate<ApplicationSettings>(settings => settings.WebcamMonitoring = value);
            RaisePropertyChanged();
        }
    }

    public WebcamAccessApp SelectedApp
    {
        get => _selectedApp;
        set
        {
            SetProperty(ref _selectedApp, value);
            // A null selection gives an empty list; any other selection reads that program's
            // access times by its Id.
            AccessTimes = value is null ? [] : _webcamAccessAppsRepository.GetAppAccessTimes(value.Id);
        }
    }

    public IReadOnlyList<DateTime> AccessTimes
    {
        get => _accessTimes;
        private set => SetProperty(ref _accessTimes, value);
    }

    public DelegateCommand<WebcamAccessApp> ToggleAlertCommand => _toggleAlertCommand ??= new DelegateCommand<WebcamAccessApp>(app =>
    {
        // The flag is flipped in the repository, not on the row object; Load replaces the rows so
        // the new value appears.
        _webcamAccessAppsRepository.UpdateAlert(app.Id, !app.Alert);
        Load();
    });

    public DelegateCommand<WebcamAccessApp> RemoveCommand => _removeCommand ??= new DelegateCommand<WebcamAccessApp>(app =>
    {
        _webcamAccessAppsRepository.Remove(app.Id);
        Load();
    });

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Subscribed before the first load; OnNavigatedFrom removes the handler.
        _webcamMonitoringService.WebcamAccessAppDetected += OnWebcamAccessAppDetected;
        Load();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) =>
        _webcamMonitoringService.WebcamAccessAppDetected -= OnWebcamAccessAppDetected;

    /// <summary>
    /// Send waits until Load has run on the captured context, since Apps is bound to the view.
    /// </summary>
    private void OnWebcamAccessAppDetected(WebcamAccessApp app) => _uiContext.Send(_ => Load(), null);

    private void Load()
    {
        // Cleared and refilled rather than patched, so the order and content follow the
        // repository's result.
        Apps.Clear();
        Apps.AddRange(_webcamAccessAppsRepository.GetAllWithLastAccess());
    }
}
